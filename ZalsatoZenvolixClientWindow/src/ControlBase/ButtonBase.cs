/*
 * An owner-drawn button that paints one horizontal strip of a stacked background bitmap and can
 * draw its text on top. Mouse events set EButtonStyle, whose setter repaints, and OnPaint picks
 * the strip from the enabled state, then the selected state, then the mouse style. Changing
 * Selected repaints the button. If IsMutex is set, it then clears Selected on sibling controls of
 * the same runtime type before it raises ChangeSelected. The two constructors wire clicks
 * differently: the parameterless one routes Click through ClickEvent, and the two-argument one
 * toggles Selected directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.ControlBase
{
    [global::System.ComponentModel.DefaultEvent("Click")]
    public class ButtonBase : UserControl, IControlBase
    {
        /// <summary>
        /// Fixed gray brush used only for disabled text; it is created once and reused on every
        /// paint.
        /// </summary>
        private readonly SolidBrush UnenabledBrush;
        private Bitmap _background;
        private string _btnText;
        private Size _buttonSize;
        private EButtonStyle _eButtonStyle;
        private int _offSetX;
        private int _offSetY;
        private bool _selected;
        private StringAlignment _textAlign; //水平对齐方式
        private Color _fontColorClick;
        private bool HasClearClickEvent { get; set; }

        public ButtonBase()
        {
            UnenabledBrush = new SolidBrush(Color.FromArgb(170, 170, 170));
            // Default one-pixel horizontal text nudge, with centered alignment and white text
            // while pressed.
            _offSetX = 1;
            _textAlign = StringAlignment.Center;
            _fontColorClick = Color.White;

            BackColor = Color.Transparent; //透明，也就没必要设置透明色了！
            //防止控件闪烁。
            SetStyle(
                 ControlStyles.UserPaint |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.DoubleBuffer |
                 ControlStyles.OptimizedDoubleBuffer,
                 true);
            UpdateStyles();

            // Each handler maps pointer state onto EButtonStyle, whose setter invalidates, so the
            // next paint shows the new strip. MouseUp returns to Normal rather than Hover even
            // though the pointer is still over the button.
            MouseEnter += new global::System.EventHandler((sender, args) =>
            {
                EButtonStyle = EButtonStyle.Hover;
            });
            MouseLeave += new global::System.EventHandler((sender, args) =>
            {
                EButtonStyle = EButtonStyle.Normal;
            });
            MouseDown += new MouseEventHandler((sender, args) =>
            {
                EButtonStyle = EButtonStyle.Down;
            });
            MouseUp += new MouseEventHandler((sender, args) =>
            {
                EButtonStyle = EButtonStyle.Normal;
            });

            // A named method is used instead of a lambda so ClearClickEvent can detach exactly
            // this handler by reference.
            Click += ButtonBase_Click;
        }

        private void ButtonBase_Click(object sender, EventArgs e)
        {
            ClickEvent();
        }

        /// <summary>
        /// Removes only the built-in selection handling; other Click subscribers keep firing. If
        /// the handler was never attached, as with the two-argument constructor, the removal does
        /// nothing.
        /// </summary>
        public void ClearClickEvent()
        {
            HasClearClickEvent = true;
            Click -= ButtonBase_Click;
        }

        /// <summary>
        /// Does nothing unless IsOpenSelected is set. A radio button is always set to true, so
        /// clicking an already selected one still re-raises ChangeSelected(true); any other button
        /// flips its state.
        /// </summary>
        public void ClickEvent()
        {
            if (IsOpenSelected)
            {
                if (IsRadioButton)
                {
                    Selected = true;
                }
                else
                {
                    Selected = !Selected;
                }
            }
        }

        public void SetNormal()
        {
            EButtonStyle = EButtonStyle.Normal;
        }

        /// <summary>
        /// Unlike the parameterless constructor, mouse handlers here leave EButtonStyle alone while
        /// IsOpenSelected is true, and MouseUp goes back to Hover.
        /// </summary>
        public ButtonBase(bool isSelected, bool isMutex)
        {
            UnenabledBrush = new SolidBrush(Color.FromArgb(170, 170, 170));
            _offSetX = 1;
            _textAlign = StringAlignment.Center;
            _fontColorClick = Color.White;

            //防止控件闪烁。
            SetStyle(
                 ControlStyles.UserPaint |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.DoubleBuffer |
                 ControlStyles.OptimizedDoubleBuffer,
                 true);
            MouseEnter += new global::System.EventHandler((sender, args) =>
            {
                if (!IsOpenSelected)
                {
                    EButtonStyle = EButtonStyle.Hover;
                }
            });
            MouseLeave += new global::System.EventHandler((sender, args) =>
            {
                if (!IsOpenSelected)
                {
                    EButtonStyle = EButtonStyle.Normal;
                }
            });
            MouseDown += new MouseEventHandler((sender, args) =>
            {
                if (!IsOpenSelected)
                {
                    EButtonStyle = EButtonStyle.Down;
                }
            });
            MouseUp += new MouseEventHandler((sender, args) =>
            {
                if (!IsOpenSelected)
                {
                    EButtonStyle = EButtonStyle.Hover;
                }
            });
            // With isSelected, every click flips Selected, whatever IsOpenSelected is.
            if (isSelected)
            {
                Click += new global::System.EventHandler((sender, args) =>
                {
                    Selected = !Selected;
                });
            }
            IsMutex = isMutex;
        }

        /// <summary>
        /// Text is drawn only when this is true; BtnText is still measured on every paint either
        /// way.
        /// </summary>
        [global::System.ComponentModel.DisplayName("是否文本呈现")]
        [global::System.ComponentModel.Category("MM按钮外观")]
        public bool IsText { get; set; }

        [global::System.ComponentModel.Category("MM按钮外观")]
        [global::System.ComponentModel.DisplayName("文本对齐")]
        public StringAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
                _textAlign = value;
                Invalidate();
            }
        }

        [global::System.ComponentModel.DisplayName("文本X偏移")]
        [global::System.ComponentModel.Category("MM按钮外观")]
        public int OffSetX
        {
            get { return _offSetX; }
            set
            {
                _offSetX = value;
                Invalidate();
            }
        }

        [global::System.ComponentModel.DisplayName("文本Y偏移")]
        [global::System.ComponentModel.Category("MM按钮外观")]
        public int OffSetY
        {
            get { return _offSetY; }
            set
            {
                _offSetY = value;
                Invalidate();
            }
        }

        [global::System.ComponentModel.Category("MM按钮外观")]
        [global::System.ComponentModel.DisplayName("文本呈现")]
        public string BtnText
        {
            get { return _btnText; }
            set
            {
                _btnText = value;
                Invalidate();
            }
        }

        [global::System.ComponentModel.DisplayName("互斥选项")]
        [global::System.ComponentModel.Category("MM按钮选项")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsMutex { get; set; }

        [global::System.ComponentModel.Category("MM按钮选项")]
        [global::System.ComponentModel.DisplayName("是否开启选择状态")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsOpenSelected { get; set; }

        /// <summary>
        /// 单选
        /// </summary>
        [global::System.ComponentModel.Category("MM按钮选项")]
        [global::System.ComponentModel.Description("是否为单选")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsRadioButton { get; set; }

        /// <summary>
        /// Zero means no limit. Otherwise the measured width is clamped to this value, which
        /// narrows the layout rectangle the text is drawn into.
        /// </summary>
        [global::System.ComponentModel.DisplayName("文本宽度限制")]
        [global::System.ComponentModel.Description("文本显示的最大宽度 为空不限制")]
        [global::System.ComponentModel.Category("MM按钮选项")]
        public int TextMaxWidth { get; set; }

        [global::System.ComponentModel.Category("MM按钮外观")]
        [global::System.ComponentModel.DisplayName("是否控制字体颜色")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsFontColorControl { get; set; }

        /// <summary>
        /// Used only in the Down state, and only when IsFontColorControl is true.
        /// </summary>
        [global::System.ComponentModel.Category("MM按钮外观")]
        [global::System.ComponentModel.DisplayName("点下时的字体颜色")]
        public Color FontColor_Click
        {
            get { return _fontColorClick; }
            set { _fontColorClick = value; }
        }

        /// <summary>
        /// In the Down state the text is drawn one pixel lower when this is false and stays at its
        /// normal position when true.
        /// </summary>
        [global::System.ComponentModel.Category("MM按钮外观")]
        [global::System.ComponentModel.DisplayName("点下时文字下沉")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsFontDown { get; set; }

        /// <summary>
        /// Strips are stacked vertically, each ButtonSize tall: for 80x30, normal starts at y 0,
        /// hover at 30, down or selected at 60 and disabled at 90. The getter lazily creates a
        /// blank 20x20 bitmap, so painting never receives null.
        /// </summary>
        [global::System.ComponentModel.Category("MM按钮外观")]
        [global::System.ComponentModel.DisplayName("底图")]
        [global::System.ComponentModel.Description("分三层")]
        public Bitmap Background
        {
            get { return _background ?? (_background = new Bitmap(20, 20)); }
            set { _background = value; }
        }

        /// <summary>
        /// Also resizes the control, but painting always uses this stored value rather than the
        /// control's current Size.
        /// </summary>
        [global::System.ComponentModel.Category("MM按钮外观")]
        [global::System.ComponentModel.DisplayName("按钮大小")]
        public Size ButtonSize
        {
            get { return _buttonSize; }
            set
            {
                _buttonSize = value;
                Size = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public EButtonStyle EButtonStyle
        {
            get { return _eButtonStyle; }
            set
            {
                _eButtonStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 是否被选择
        /// </summary>
        [global::System.ComponentModel.Category("MM按钮选项")]
        [global::System.ComponentModel.DisplayName("选择状态")]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                Invalidate();
                if (IsMutex)
                {
                    BtnMutex();
                }
                OnChangeSelected(new Zalsato.FrameworkBase.CommonEventArgs<bool>(value));
            }
        }

        public event global::System.EventHandler<Zalsato.FrameworkBase.CommonEventArgs<bool>> ChangeSelected;

        protected virtual void OnChangeSelected(Zalsato.FrameworkBase.CommonEventArgs<bool> e)
        {
            // The local copy keeps the delegate from changing between the null check and the call.
            global::System.EventHandler<Zalsato.FrameworkBase.CommonEventArgs<bool>> handler = ChangeSelected;
            if (handler != null)
                handler(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);//继承基类的 绘制

            // The measured size centers the text and becomes the size of its layout rectangle.
            var size = e.Graphics.MeasureString(BtnText, Font); //测量文字输出占用空间大小

            if (TextMaxWidth != 0 && size.Width > TextMaxWidth)
                size.Width = TextMaxWidth; //文本只显示TextMaxWidth长度

            var brush = new SolidBrush(ForeColor);
            // Example: Width 100, text 40 wide, OffSetX 1 gives x = 50 - 20 + 1 = 31; Height 30,
            // text 14 tall, OffSetY 0 gives y = 15 - 7 + 0 + 1 = 9. Width / 2 is integer division.
            var point = new PointF(Width / 2 - size.Width / 2 + OffSetX, //文本绘制的起点
                Height / 2 - size.Height / 2 + OffSetY + 1);
            var rect = new RectangleF(point, size);
            var stringFormat = new StringFormat();
            // The disabled look takes precedence over both the selected state and the mouse style,
            // and returns early.
            if (!Enabled) //没启用的时候
            {
                //绘制底图某一部分
                if (Background.Height >= ButtonSize.Height * 4)
                {
                    // Uses the fourth strip only if the bitmap is at least four strips tall;
                    // otherwise it falls back to the hover strip.
                    e.Graphics.DrawImage(Background as Image, new Rectangle(Point.Empty, ButtonSize), 0, ButtonSize.Height * 3,
                        ButtonSize.Width, ButtonSize.Height, GraphicsUnit.Pixel);
                }
                else
                {
                    e.Graphics.DrawImage(Background as Image, new Rectangle(Point.Empty, ButtonSize), 0, ButtonSize.Height, ButtonSize.Width, ButtonSize.Height, GraphicsUnit.Pixel);
                }

                //绘制文本
                if (IsText)
                {
                    e.Graphics.DrawString(BtnText, Font, UnenabledBrush, rect, stringFormat);
                }
                return;
            }
            // Selected overrides hover and press, reusing the third strip that Down also uses.
            if (Selected)
            {
                //绘制底图某一部分
                e.Graphics.DrawImage(Background as Image, new Rectangle(Point.Empty, ButtonSize), 0, ButtonSize.Height * 2,
                    ButtonSize.Width, ButtonSize.Height, GraphicsUnit.Pixel);

                //绘制文本
                if (IsText)
                {
                    e.Graphics.DrawString(BtnText, Font, brush, rect, stringFormat);
                }
                return;
            }
            switch (EButtonStyle)
            {
                case EButtonStyle.Normal:
                    //绘制底图某一部分
                    e.Graphics.DrawImage(Background as Image, new Rectangle(Point.Empty, ButtonSize), 0, 0,
                        ButtonSize.Width, ButtonSize.Height, GraphicsUnit.Pixel);

                    //绘制文本
                    if (IsText)
                    {
                        e.Graphics.DrawString(BtnText, Font, brush, rect, stringFormat);
                    }
                    break;

                case EButtonStyle.Hover:
                    //绘制底图某一部分
                    e.Graphics.DrawImage(Background as Image, new Rectangle(Point.Empty, ButtonSize), 0, ButtonSize.Height,
                        ButtonSize.Width, ButtonSize.Height, GraphicsUnit.Pixel);

                    //绘制文本
                    if (IsText)
                    {
                        e.Graphics.DrawString(BtnText, Font, brush, rect, stringFormat);
                    }
                    break;

                // Down draws the same third strip as Selected, but its text can shift and change
                // color.
                case EButtonStyle.Down:
                    //绘制底图某一部分
                    e.Graphics.DrawImage(Background as Image, new Rectangle(Point.Empty, ButtonSize), 0, ButtonSize.Height * 2,
                        ButtonSize.Width, ButtonSize.Height, GraphicsUnit.Pixel);

                    //绘制文本
                    if (IsText)
                    {
                        var newRect = new RectangleF(new PointF(rect.X, rect.Y), size);
                        if (!IsFontDown)
                        {
                            newRect = new RectangleF(new PointF(rect.X, rect.Y + 1), size);
                        }
                        if (IsFontColorControl) //控制字体颜色
                        {
                            e.Graphics.DrawString(BtnText, Font, new SolidBrush(FontColor_Click), newRect, stringFormat);
                        }
                        else
                        {
                            e.Graphics.DrawString(BtnText, Font, brush, newRect, stringFormat);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Deselects same-type siblings when this button becomes selected. Each sibling's Selected
        /// setter re-enters BtnMutex but returns at once because that sibling is unselected. It
        /// still raises ChangeSelected(false), even if it was already false.
        /// </summary>
        public virtual void BtnMutex()
        {
            if (!Selected) //未选择 互斥选择逻辑失效
            {
                return; //直接返回
            }
            // Without a parent there are no siblings to clear.
            if (Parent == null) //父亲是空的
            {
                return; //表面互斥逻辑失效
            }
            int count = Parent.Controls.Count; //获得父亲控件集里的控件数
            for (int i = 0; i < count; i++)
            {
                // An exact type match means subclass instances and base instances never clear each
                // other.
                if (Parent.Controls[i].GetType() == GetType()) //类型相同
                {
                    var btn = Parent.Controls[i] as ButtonBase; //转化
                    if (btn != null && btn != this) //转换成功 而且不是本身
                    {
                        btn.Selected = false; //设置成未选择
                        btn.Invalidate(); //刷新
                    }
                }
            }
        }
    }
}
