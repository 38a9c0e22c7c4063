/*
 * Builds a fixed-size dialog with the current version and, when the upgrade model holds a
 * configuration entry, that entry's version and description. When it holds none, a fixed message
 * is shown instead. The OK button only closes the dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    /// <summary>
    /// 版本新特性：当前版本，以及检查到的新版本的说明
    /// </summary>
    public class UpgradeItemForm : DialogFormBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeItemForm"/> class.
        /// </summary>
        public UpgradeItemForm()
        {
            TextTitle = "版本新特性";
            Text = "版本新特性";
            ClientSize = new Size(420, 260);
            Label lblVersion = new Label { AutoSize = true, Location = new Point(20, 45), Text = "当前版本：" + ZenvolixGlobalModel.Instance.DisplayCurrentVersion };
            RichTextBox txtDescription = new RichTextBox { Location = new Point(20, 70), Size = new Size(380, 140), ReadOnly = true, BorderStyle = BorderStyle.None };
            // A null entry selects the fixed message; otherwise, for a version "2.1", the text
            // reads "新版本 V2.1：", then the description on the next line.
            txtDescription.Text = UpgradeModel.Instance.UpgradeConfigEntity == null
                ? "您使用的是最新版本。"
                : "新版本 V" + UpgradeModel.Instance.UpgradeConfigEntity.Version + "：\n" + UpgradeModel.Instance.UpgradeConfigEntity.Description;
            Button btnOK = new Button { Text = "确定", Location = new Point(330, 220), Size = new Size(70, 26) };
            btnOK.Click += (sender, args) => Close();
            Controls.AddRange(new Control[] { lblVersion, txtDescription, btnOK });
        }
    }
}
