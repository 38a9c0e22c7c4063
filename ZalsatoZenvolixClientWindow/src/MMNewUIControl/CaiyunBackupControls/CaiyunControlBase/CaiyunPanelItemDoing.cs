using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase
{
    /// <summary>
    /// 彩云备份中一类内容的进度：与一键搬家的进度条目相同
    /// </summary>
    public class CaiyunPanelItemDoing : OKMPanelItemDoing
    {
    }
}
