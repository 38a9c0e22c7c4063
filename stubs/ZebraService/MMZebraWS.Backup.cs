// Stand-in for the market's SOAP web service (a server, not rebuilt here): the server's clock,
// which the client takes as the time of the usage records it keeps.
using System;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// The server's clock.
    /// </summary>
    public partial class MMZebraWS
    {
        /// <summary>
        /// The server's time.
        /// </summary>
        public DateTime GetServerTime(string authInfo)
        {
            this.CheckCall(authInfo);
            return DateTime.Now;
        }
    }
}
