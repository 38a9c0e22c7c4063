// Stand-in part of the market web service: the users' experience rank, kept in the work copy
// StandIn\Zebra\rank.xml (<rank><user id= installs= /></rank>): a user's rank is 1 + the number of
// users with more installs.
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    public partial class MMZebraWS
    {
        /// <summary>
        /// Records the user's install count and answers the user's rank.
        /// </summary>
        public int MMExperienceRank(string userId, int installs, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                string path = Path.Combine(DataFolder, "rank.xml");
                XDocument rank = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("rank"));
                rank.Root.Elements("user").Where(u => (string)u.Attribute("id") == userId).Remove();
                rank.Root.Add(new XElement("user", new XAttribute("id", userId), new XAttribute("installs", installs)));
                Directory.CreateDirectory(DataFolder);
                rank.Save(path);
                return 1 + rank.Root.Elements("user").Count(u => (int)u.Attribute("installs") > installs);
            }
        }
    }
}
