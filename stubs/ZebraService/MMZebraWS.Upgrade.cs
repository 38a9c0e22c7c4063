// Stand-in part of the market web service: the client's newest version, from
// stubs/data/upgrade.xml (<upgrade version= frequency= file=><description/></upgrade>); the
// package file is served by StandInHttpServer.
using System;
using System.Xml.Linq;
using Zalsato.StandIn;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    public partial class MMZebraWS
    {
        /// <summary>
        /// The newest version when it is newer than currentVersion; null otherwise.
        /// </summary>
        public UpgradeConfigEntity GetUpgradeConfig(string currentVersion, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement upgrade = XDocument.Load(DataFile("upgrade.xml")).Root;
                if (new Version((string)upgrade.Attribute("version")) <= new Version(currentVersion))
                {
                    return null;
                }
                return new UpgradeConfigEntity
                {
                    Version = (string)upgrade.Attribute("version"),
                    Frequency = (string)upgrade.Attribute("frequency"),
                    Description = (string)upgrade.Element("description"),
                    DownloadUrl = StandInHttpServer.FileUrl((string)upgrade.Attribute("file"))
                };
            }
        }
    }
}
