using System;
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    /// <summary>
    /// Sends the logs to support with a subject and a message.
    /// </summary>
    public class sendLog : Form
    {
        public sendLog() { throw new NotImplementedException("issue 8"); }
    }
}
