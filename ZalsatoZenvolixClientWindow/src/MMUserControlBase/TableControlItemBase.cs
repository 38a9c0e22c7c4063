using System;
using System.ComponentModel;
using System.Drawing;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMUserControlBase
{
    /// <summary>
    /// 表格的一行：隔行变色（Diversity），选中时换为选中色并引发 ChangeChecked
    /// </summary>
    public class TableControlItemBase : UserControlBase
    {
        private static readonly Color SelectedColor = Color.FromArgb(210, 232, 255);
        private bool _diversity;
        private bool _selected;
        private bool _showWhenAdded;

        /// <summary>
        /// 以默认大小创建
        /// </summary>
        public TableControlItemBase()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
            this.Size = new Size(819, 56);
            this.BackColor = this.DiversityColor;
            // A row binds to its models before it is added to the table, and their results may
            // arrive at once. Its window is made here, hidden, on the thread that builds the
            // table, so that UIThread marshals those results to this thread (without a window,
            // Mono runs them on the calling thread); the row shows, and loads, once it is added.
            this.Visible = false;
            this.CreateHandle();
            _showWhenAdded = true;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (_showWhenAdded && this.Parent != null)
            {
                _showWhenAdded = false;
                this.Visible = true;
            }
        }

        /// <summary>
        /// 是否为隔行的深色行
        /// </summary>
        [Category("表格属性")]
        public bool Diversity
        {
            get { return _diversity; }
            set
            {
                _diversity = value;
                if (!_selected)
                {
                    this.BackColor = this.DiversityColor;
                }
            }
        }

        /// <summary>
        /// 行未选中时的背景色
        /// </summary>
        [Browsable(false)]
        public Color DiversityColor
        {
            get { return _diversity ? Color.FromArgb(247, 247, 247) : Color.White; }
        }

        /// <summary>
        /// 是否选中；改变时换背景色并引发 ChangeChecked
        /// </summary>
        [Browsable(false)]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value)
                {
                    return;
                }
                _selected = value;
                if (!this.HideAffect)
                {
                    this.BackColor = value ? SelectedColor : this.DiversityColor;
                }
                if (ChangeChecked != null)
                    ChangeChecked(this, new CommonEventArgs<bool>(value));
            }
        }

        /// <summary>
        /// 是否不受选中与悬停的变色影响（行不可选时）
        /// </summary>
        [Browsable(false)]
        public bool HideAffect { get; set; }

        /// <summary>
        /// 选中改变
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeChecked;
    }
}
