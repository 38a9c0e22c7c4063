/*
 * Keeps the local Screenshot\Temp folder from piling up frames: Init empties it at startup, and
 * exit first stops continuous capture on each connected phone that is an MMMobileModel, then
 * empties it. One shared instance is exposed through Instance.
 */
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 截屏的准备与收尾：启动时清空截屏的临时目录（Screenshot\Temp），退出时停止各手机的连续截屏并清空它
    /// </summary>
    public class ScreenshotModelCSharp
    {
        private static readonly ScreenshotModelCSharp _instance = new ScreenshotModelCSharp();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static ScreenshotModelCSharp Instance
        {
            get { return _instance; }
        }

        private static string TempFolder
        {
            // Builds the same path ScreenshotModel.Capture writes frames into, so the two must
            // change together.
            get { return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "Screenshot"), "Temp"); }
        }

        /// <summary>
        /// 清空上次留下的临时截屏
        /// </summary>
        public void Init()
        {
            ClearTemp();
        }

        /// <summary>
        /// 停止连续截屏，清空临时截屏
        /// </summary>
        public void exit()
        {
            // Stopping the loops before clearing keeps new frames from being written while the
            // folder is emptied; phones of other IMobileModel types are skipped.
            foreach (IMobileModel item in ZenvolixGlobalModel.Instance.MobileManagerModel.GetAllItem())
            {
                MMMobileModel mobile = item as MMMobileModel;
                if (mobile != null)
                {
                    mobile.ScreenshotModel.StopScreenshot();
                }
            }
            ClearTemp();
        }

        private static void ClearTemp()
        {
            if (Directory.Exists(TempFolder))
            {
                // Only files directly in the folder are deleted; a missing folder is left alone.
                foreach (string file in Directory.GetFiles(TempFolder))
                {
                    File.Delete(file);
                }
            }
        }
    }
}
