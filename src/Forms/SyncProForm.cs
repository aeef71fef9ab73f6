using System;
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    /// <summary>
    /// The sync's progress dialog: a bar, the label of the running step and a Cancel button
    /// that only raises CancelledFlag; the running sync reads the flag between its steps.
    /// </summary>
    public class SyncProForm : Form
    {
        internal Label InfoLabel = new Label();
        internal ProgressBar Bar = new ProgressBar();
        internal Button ButtonCancel = new Button();
        public bool CancelledFlag;

        public void Initialize(int max, string title, bool cancelEnabled)
        {
            Bar.SetBounds(12, 12, 360, 23);
            Bar.Maximum = max;
            InfoLabel.SetBounds(12, 45, 360, 20);
            ButtonCancel.SetBounds(297, 72, 75, 23);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Text = Properties.Resources.Common_Cancel;
            ButtonCancel.Enabled = cancelEnabled;
            ButtonCancel.Click += (s, e) => CancelledFlag = true;
            Controls.AddRange(new Control[] { Bar, InfoLabel, ButtonCancel });
            ClientSize = new System.Drawing.Size(385, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            Icon = Properties.Resources.favicon;
            Text = title;
        }

        /// <summary>
        /// The steps may add up past their share, so the value is kept inside the bar's range.
        /// </summary>
        public void setValue(int value)
        {
            Bar.Value = Math.Max(0, Math.Min(value, Bar.Maximum));
        }
    }
}
