/*
 * A fixed about dialog that shows the product name, the company name and the running assembly's
 * version on three lines, closed by OK.
 */
using System.Reflection;
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    /// <summary>
    /// Shows the product, the company and the add-in's version.
    /// </summary>
    public class AboutPlugin : Form
    {
        internal Label InfoLabel;

        public AboutPlugin()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            InfoLabel = new Label { Name = "InfoLabel", Left = 12, Top = 12, Width = 300, Height = 60 };
            InfoLabel.Text = UrlConstantClass.productName + "\n" + UrlConstantClass.companyName + "\n" + Assembly.GetExecutingAssembly().GetName().Version;
            Button okButton = new Button { Text = "OK", Left = 237, Top = 80, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { InfoLabel, okButton });
            AcceptButton = okButton;
            ClientSize = new System.Drawing.Size(325, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Properties.Resources.favicon;
            Text = Properties.Resources.Menu_about;
        }
    }
}
