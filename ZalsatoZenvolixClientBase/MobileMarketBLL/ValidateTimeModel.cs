/*
 * Estimates the server clock: the market service is asked for its time once, and the difference
 * from the local clock is kept and added to DateTime.Now on later calls.
 */
using System;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 服务器时间：在线时第一次向市场服务询问，记下与本机时钟之差
    /// </summary>
    public class ValidateTimeModel
    {
        private static readonly ValidateTimeModel _instance = new ValidateTimeModel();
        private TimeSpan? _offset;

        private ValidateTimeModel()
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static ValidateTimeModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 服务器的当前时间；离线且未曾询问时为本机时间
        /// </summary>
        public DateTime GetServerTime()
        {
            lock (this)
            {
                // While offline the offset stays null, so the first call made after going online
                // still asks the server.
                if (_offset == null && !ZenvolixGlobalModel.Instance.IsOffline)
                {
                    DateTime server = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetServerTime(MMApplicationModel.Instance.GetAuthInfo());
                    // Example: server 10:00:05 while local is 10:00:00 gives +5 s, so a later
                    // local 11:00:00 returns 11:00:05.
                    _offset = server - DateTime.Now;
                }
                return DateTime.Now + (_offset ?? TimeSpan.Zero);
            }
        }
    }
}
