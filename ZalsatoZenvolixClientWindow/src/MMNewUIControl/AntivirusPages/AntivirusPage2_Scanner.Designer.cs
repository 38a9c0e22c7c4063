namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages
{
	partial class AntivirusPage2_Scanner
	{
		/// <summary>  必需的设计器变量  </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>  清理所有正在使用的资源  </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntivirusPage2_Scanner));
			this.lblInfo = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblFind = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblHasScann = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblNowScann = new System.Windows.Forms.Label();
			this.lblScannTime = new System.Windows.Forms.Label();
			this.antivirusControl_Items1 = new AntivirusControl_Items();
			this.btnClear = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			this.antivirusControl_ProgressBar1 = new AntivirusControl_ProgressBar();
			this.btnStop = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblInfo.Location = new System.Drawing.Point(40, 36);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(271, 14);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "正在扫描您的手机中的应用，请稍候...";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.lblFind, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblHasScann, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(39, 72);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(273, 16);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// lblFind
			// 
			this.lblFind.AutoSize = true;
			this.lblFind.Location = new System.Drawing.Point(186, 0);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(11, 12);
			this.lblFind.TabIndex = 3;
			this.lblFind.Text = "0";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(97, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(83, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "发现可疑应用:";
			// 
			// lblHasScann
			// 
			this.lblHasScann.AutoSize = true;
			this.lblHasScann.Location = new System.Drawing.Point(80, 0);
			this.lblHasScann.Name = "lblHasScann";
			this.lblHasScann.Size = new System.Drawing.Size(11, 12);
			this.lblHasScann.TabIndex = 1;
			this.lblHasScann.Text = "0";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "已扫描应用:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("宋体", 9F);
			this.label3.Location = new System.Drawing.Point(41, 454);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "正在扫描:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("宋体", 9F);
			this.label4.Location = new System.Drawing.Point(235, 454);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "扫描时间:";
			// 
			// lblNowScann
			// 
			this.lblNowScann.AutoSize = true;
			this.lblNowScann.Font = new System.Drawing.Font("宋体", 9F);
			this.lblNowScann.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
			this.lblNowScann.Location = new System.Drawing.Point(98, 454);
			this.lblNowScann.Name = "lblNowScann";
			this.lblNowScann.Size = new System.Drawing.Size(23, 12);
			this.lblNowScann.TabIndex = 4;
			this.lblNowScann.Text = "0/0";
			// 
			// lblScannTime
			// 
			this.lblScannTime.AutoSize = true;
			this.lblScannTime.Font = new System.Drawing.Font("宋体", 9F);
			this.lblScannTime.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
			this.lblScannTime.Location = new System.Drawing.Point(292, 454);
			this.lblScannTime.Name = "lblScannTime";
			this.lblScannTime.Size = new System.Drawing.Size(41, 12);
			this.lblScannTime.TabIndex = 5;
			this.lblScannTime.Text = "0分0秒";
			// 
			// antivirusControl_Items1
			// 
			this.antivirusControl_Items1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.antivirusControl_Items1.Location = new System.Drawing.Point(44, 104);
			this.antivirusControl_Items1.Margin = new System.Windows.Forms.Padding(0);
			this.antivirusControl_Items1.Name = "antivirusControl_Items1";
			this.antivirusControl_Items1.Size = new System.Drawing.Size(743, 330);
			this.antivirusControl_Items1.TabIndex = 8;
			// 
			// btnClear
			// 
			this.btnClear.BackColor = System.Drawing.Color.Transparent;
			this.btnClear.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Antivirus_ScannerPage_ClearBtn_100_34;
			this.btnClear.BtnText = null;
			this.btnClear.ButtonSize = new System.Drawing.Size(100, 34);
			this.btnClear.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnClear.FontColor_Click = System.Drawing.Color.White;
			this.btnClear.IsText = false;
			this.btnClear.Location = new System.Drawing.Point(685, 46);
			this.btnClear.Name = "btnClear";
			this.btnClear.OffSetX = 1;
			this.btnClear.OffSetY = 0;
			this.btnClear.Selected = false;
			this.btnClear.Size = new System.Drawing.Size(100, 34);
			this.btnClear.TabIndex = 9;
			this.btnClear.TextAlign = System.Drawing.StringAlignment.Center;
			this.btnClear.TextMaxWidth = 0;
			this.btnClear.Visible = false;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// antivirusControl_ProgressBar1
			// 
			this.antivirusControl_ProgressBar1.BackColor = System.Drawing.Color.Transparent;
			this.antivirusControl_ProgressBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("antivirusControl_ProgressBar1.BackgroundImage")));
			this.antivirusControl_ProgressBar1.Location = new System.Drawing.Point(43, 483);
			this.antivirusControl_ProgressBar1.Margin = new System.Windows.Forms.Padding(0);
			this.antivirusControl_ProgressBar1.Name = "antivirusControl_ProgressBar1";
			this.antivirusControl_ProgressBar1.Size = new System.Drawing.Size(742, 17);
			this.antivirusControl_ProgressBar1.TabIndex = 7;
			this.antivirusControl_ProgressBar1.Value = 0;
			// 
			// btnStop
			// 
			this.btnStop.BackColor = System.Drawing.Color.Transparent;
			this.btnStop.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OKM_BtnBase_130_38;
			this.btnStop.BtnText = "停止扫描";
			this.btnStop.ButtonSize = new System.Drawing.Size(130, 38);
			this.btnStop.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnStop.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
			this.btnStop.FontColor_Click = System.Drawing.Color.White;
			this.btnStop.ForeColor = System.Drawing.Color.White;
			this.btnStop.IsText = true;
			this.btnStop.Location = new System.Drawing.Point(344, 522);
			this.btnStop.Name = "btnStop";
			this.btnStop.OffSetX = 1;
			this.btnStop.OffSetY = 0;
			this.btnStop.Selected = false;
			this.btnStop.Size = new System.Drawing.Size(130, 38);
			this.btnStop.TabIndex = 6;
			this.btnStop.TextAlign = System.Drawing.StringAlignment.Center;
			this.btnStop.TextMaxWidth = 0;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// AntivirusPage2_Scanner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.antivirusControl_Items1);
			this.Controls.Add(this.antivirusControl_ProgressBar1);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.lblScannTime);
			this.Controls.Add(this.lblNowScann);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.lblInfo);
			this.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
			this.Name = "AntivirusPage2_Scanner";
			this.Size = new System.Drawing.Size(819, 606);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblHasScann;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblNowScann;
		private System.Windows.Forms.Label lblScannTime;
		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnStop;
		private AntivirusControl_ProgressBar antivirusControl_ProgressBar1;
		private AntivirusControl_Items antivirusControl_Items1;
		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClear;
	}
}
