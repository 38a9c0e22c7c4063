/*
 * Combines a CheckBoxSingle and a clickable label into one check box. Clicking the label flips
 * Checked. Whenever the inner box reports a change, the label is recoloured and the change is
 * raised again as this control's own ChangeChecked event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.Controls {
    /// <summary>
    /// 带纹理的一个checkbox
    /// </summary>
    public partial class CheckBoxEx : UserControl, IDisposable {

        /// <summary>
        /// 显示文字
        /// </summary>
        [DisplayName("显示文字"), Category("MM可选框选项")]
        public string CheckText { get { return lblText.Text; } set { lblText.Text = value; Width = 20 + lblText.Width; } }

        [DisplayName("选择状态"), Category("MM可选框选项")]
        public bool Checked { get { return checkBoxSingle1.Checked; } set { checkBoxSingle1.Checked = value; } }

        /// <summary>
        /// Backing value for TextForeColor. The label keeps its designer grey (131) until the
        /// property is set.
        /// </summary>
        private Color _textForeColor = Color.FromArgb(171, 171, 171);

        [DisplayName("文字颜色"), Category("MM可选框选项"), DefaultValue(typeof(Color), "171,171,171")]
        public Color TextForeColor {
            get { return _textForeColor; } set {
                _textForeColor = value; lblText.ForeColor = value;
            }
        }

        public CheckBoxEx() {
            InitializeComponent();
            checkBoxSingle1.ChangeChecked += checkBoxSingle1_ChangeChecked;
        }

        void checkBoxSingle1_ChangeChecked(object sender, CommonEventArgs<bool> e) {
            // Fixed greys for checked and unchecked replace whatever TextForeColor set, so a
            // custom text colour lasts only until the next check change.
            lblText.ForeColor = (e.Result ? Color.FromArgb(68, 68, 68) : Color.FromArgb(131, 131, 131));
            OnChangeChecked(e);
        }



        private void lblText_Click(object sender, EventArgs e) {
            Checked = !Checked;
        }

        public event EventHandler<CommonEventArgs<bool>> ChangeChecked;

        protected virtual void OnChangeChecked(CommonEventArgs<bool> e) {
            var handler = ChangeChecked;
            if (handler != null) handler(this, e);
        }

        #region IDisposable 成员

        /// <summary>
        /// Hides UserControl.Dispose instead of overriding it, so it runs only through a
        /// CheckBoxEx-typed reference; subscribers are dropped after the base disposal.
        /// </summary>
        public new void Dispose() {
            base.Dispose();
            ChangeChecked = null;
        }

        #endregion
    }
}
