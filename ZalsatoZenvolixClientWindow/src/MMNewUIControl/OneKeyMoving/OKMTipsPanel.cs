/*
 * Extends OKMTipsPanel2 with a second, orange line placed below the first. Tips1 forwards to the
 * base Info, and a button click runs the base handling and then hides this panel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    /// <summary>
    /// 备份、还原过程中的提示：OKMTipsPanel2 的提示文本为第一行（Tips1），其下加第二行（Tips2）；
    /// 按钮只关闭提示，不影响进行中的工作
    /// </summary>
    public class OKMTipsPanel : OKMTipsPanel2
    {
        private readonly Label _lblTips2;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OKMTipsPanel()
        {
            _lblTips2 = new Label
            {
                ForeColor = Color.FromArgb(255, 132, 0),
                Location = new Point(3, 75),
                Size = new Size(380, 23),
                TextAlign = ContentAlignment.MiddleCenter
            };
            this.Controls.Add(_lblTips2);
        }

        /// <summary>
        /// 第一行提示
        /// </summary>
        public string Tips1
        {
            get { return this.Info; }
            set { this.Info = value; }
        }

        /// <summary>
        /// 第二行提示
        /// </summary>
        public string Tips2
        {
            get { return _lblTips2.Text; }
            set { _lblTips2.Text = value; }
        }

        /// <summary>
        /// Base handling runs first, then the panel hides itself; it is neither removed nor
        /// disposed, so setting Visible to true shows it again with its texts.
        /// </summary>
        protected override void OnBtnClicked()
        {
            base.OnBtnClicked();
            this.Visible = false;
        }
    }
}
