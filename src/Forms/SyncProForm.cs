using System;
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    /// <summary>
    /// The sync's progress dialog.
    /// </summary>
    public class SyncProForm : Form
    {
        internal Label InfoLabel = new Label();
        public bool CancelledFlag;

        public void Initialize(int max, string title, bool cancelEnabled) { throw new NotImplementedException("issue 7"); }

        public void setValue(int value) { throw new NotImplementedException("issue 7"); }
    }
}
