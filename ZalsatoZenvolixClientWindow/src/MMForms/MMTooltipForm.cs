/*
 * Shows the base tooltip with its arrow on top, a fixed font and default text, and ties two
 * optional helpers to the form's life: CountDownModel is started when the form loads, and both
 * helpers are disposed when it closes.
 */
namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    /// <summary>
    /// 简单的气泡提示窗
    /// </summary>
    public class MMTooltipForm : FormBase.MMTooltipFormBase
    {
        public FormMethod.CountDownModel CountDownModel { get; set; }
        public FormMethod.MagneticMagnager MoveModel { get; set; }

        public MMTooltipForm()
        {
            // The base constructor has already attached its TipsChanged and SizeChanged handlers,
            // so the Tips set here resizes the form to fit the text.
            InitializeComponent();
        }

        private void MMTooltipForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (CountDownModel != null) CountDownModel.Dispose();
            if (MoveModel != null) MoveModel.Dispose();
        }

        private void MMTooltipForm_Load(object sender, System.EventArgs e)
        {
            if (CountDownModel != null) CountDownModel.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MMTooltipForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(157, 40);
            Dirction = FormBase.MMToolTipDirction.Top;
            Font = new System.Drawing.Font("宋体", 10F);
            Name = "MMTooltipForm";
            Opacity = 0.97D;
            Text = "MMTooltips";
            Tips = "你有内容没有上传";

            Load += MMTooltipForm_Load;
            FormClosed += MMTooltipForm_FormClosed;
            ResumeLayout(false);

        }

        #endregion
    }
}
