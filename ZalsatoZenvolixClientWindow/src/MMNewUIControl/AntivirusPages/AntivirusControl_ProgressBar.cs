using Zalsato.Zenvolix.Client.Window.Controls;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages
{
    /// <summary>
    /// 扫描与清理的进度条（ProgressBar，进度为百分比）
    /// </summary>
    public class AntivirusControl_ProgressBar : ProgressBar
    {
    }
}
