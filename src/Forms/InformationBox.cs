/*
 * A fixed dialog that shows AFolders.InfoMsg as read-only scrolling text, read while the form is
 * constructed.
 */
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    /// <summary>
    /// Shows AFolders.InfoMsg with an OK button.
    /// </summary>
    public class InformationBox : Form
    {
        internal TextBox MessageText;

        public InformationBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MessageText = new TextBox { Name = "MessageText", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Left = 12, Top = 12, Width = 360, Height = 150, Text = AFolders.InfoMsg };
            Button okButton = new Button { Text = "OK", Left = 297, Top = 170, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { MessageText, okButton });
            AcceptButton = okButton;
            ClientSize = new System.Drawing.Size(385, 205);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Properties.Resources.favicon;
            Text = string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName);
        }
    }
}
