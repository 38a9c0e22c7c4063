/*
 * Every derived content-list panel gets a dark gray-blue background and light blue text; the base
 * constructor runs first, so derived constructors can still override both.
 */
using System.Drawing;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase
{
    /// <summary>
    /// 手机内容列表面板（一键搬家与彩云备份）的基类：深色底、浅蓝字
    /// </summary>
    public class OneKeyMovingPanelBase : UserControlBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OneKeyMovingPanelBase()
        {
            this.BackColor = Color.FromArgb(58, 68, 72);
            this.ForeColor = Color.FromArgb(152, 201, 255);
        }
    }
}
