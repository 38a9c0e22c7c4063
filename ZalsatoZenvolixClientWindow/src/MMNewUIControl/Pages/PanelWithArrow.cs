using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages
{
    /// <summary>
    /// 带箭头的账户信息面板：用户名、角色、省、市
    /// </summary>
    public class PanelWithArrow : UserControl
    {
        private const int ArrowHeight = 8;
        private readonly Label _lblUserName = new Label();
        private readonly Label _lblCompetence = new Label();
        private readonly Label _lblPro = new Label();
        private readonly Label _lblCity = new Label();
        private readonly Pen _borderPen = new Pen(Color.FromArgb(196, 196, 196));

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelWithArrow"/> class.
        /// </summary>
        public PanelWithArrow()
        {
            Size = new Size(200, 108);
            BackColor = Color.White;
            PointArrow = new Point(30, 0);
            Label[] labels = { _lblUserName, _lblCompetence, _lblPro, _lblCity };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].ForeColor = Color.FromArgb(68, 68, 68);
                labels[i].Location = new Point(12, ArrowHeight + 8 + i * 24);
                Controls.Add(labels[i]);
            }
        }

        /// <summary>箭头尖的位置，X 为离面板右边的距离</summary>
        public Point PointArrow { get; set; }

        /// <summary>用户名</summary>
        public string UserName
        {
            get { return _lblUserName.Text; }
            set { _lblUserName.Text = "账户：" + value; }
        }

        /// <summary>角色</summary>
        public string Competence
        {
            get { return _lblCompetence.Text; }
            set { _lblCompetence.Text = "角色：" + value; }
        }

        /// <summary>省</summary>
        public string ProText
        {
            get { return _lblPro.Text; }
            set { _lblPro.Text = "省份：" + value; }
        }

        /// <summary>市</summary>
        public string CityText
        {
            get { return _lblCity.Text; }
            set { _lblCity.Text = "城市：" + value; }
        }

        /// <summary>
        /// 画边框和指向上方的箭头
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int tip = Width - PointArrow.X;
            Point[] outline =
            {
                new Point(0, ArrowHeight), new Point(tip - ArrowHeight, ArrowHeight), new Point(tip, PointArrow.Y),
                new Point(tip + ArrowHeight, ArrowHeight), new Point(Width - 1, ArrowHeight),
                new Point(Width - 1, Height - 1), new Point(0, Height - 1)
            };
            e.Graphics.DrawPolygon(_borderPen, outline);
        }
    }
}
