/*
 * Relays navigation requests through one shared instance: a caller passes a string target to
 * OnClickGoTo or a menu choice to OnClickMainMenu, and every subscriber of the matching event
 * receives it with this instance as sender.
 */
using System;
using Zalsato.FrameworkBase;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl {
    public class MainFormPageClickGoto {
        /// <summary>
        /// The field is not readonly, so replacing it would leave existing subscribers attached to
        /// the old instance.
        /// </summary>
        public static MainFormPageClickGoto Instance = new MainFormPageClickGoto();

        public event EventHandler<CommonEventArgs<string>> ClickGoTo;
        public virtual void OnClickGoTo(CommonEventArgs<string> e) {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot cause a null invocation.
            EventHandler<CommonEventArgs<string>> handler = ClickGoTo;
            if (handler != null) {
                handler(this, e);
            }
        }

        public event EventHandler<CommonEventArgs<MainMenuEnum>> ClickMainMenu;
        public virtual void OnClickMainMenu(CommonEventArgs<MainMenuEnum> e) {
            EventHandler<CommonEventArgs<MainMenuEnum>> handler = ClickMainMenu;
            if (handler != null) {
                handler(this, e);
            }
        }

        #region Nested Types

        /// <summary>
        /// The later names are aliases that share earlier values, so HotClient equals Hot and a
        /// switch cannot list both.
        /// </summary>
        public enum MainMenuEnum {
            Default,
            //管家
            MobileManager,
            //归属地
            ProvinceCity,
            //热门
            Hot,
            //应用中心
            AppCenter,
            //音乐
            Music,
            //阅读
            Read,
            //动漫
            Anime,
            //影视
            Movie,
            //省级专区
            ProvincesPrefecture = ProvinceCity,
            //商城（省级专区）
            MobileMarket = ProvinceCity,
            //热门客户端
            HotClient = Hot,
            //音乐铃声
            MusicRing = Music,

        }

        #endregion
    }
}
