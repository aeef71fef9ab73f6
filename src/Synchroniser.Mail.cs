using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using AlbeVik.Forms;

namespace AlbeVik
{
    /// <summary>
    /// Filing mails and cases into the CRM.
    /// </summary>
    partial class Synchroniser
    {
        public static void SetFields(string module, DataGridView grid) { throw new NotImplementedException("issue 8"); }

        public static bool searchByMail(string module, string criteria, string value, DataGridView grid) { throw new NotImplementedException("issue 8"); }

        public static bool AddEmail_EvdezaCRM(string modules, string entityIds, string searchModules, string createModule, bool attachments, bool showMessages, bool createNew) { throw new NotImplementedException("issue 8"); }

        public static string AddAttachment_EvdezaCRM(string content) { throw new NotImplementedException("issue 8"); }

        public static void AddCase_EvdezaCRM(string contactIds, string status, bool attachments, string emailAddresses) { throw new NotImplementedException("issue 8"); }

        public void AddEmail() { throw new NotImplementedException("issue 8"); }

        public void Search_AddEmail() { throw new NotImplementedException("issue 8"); }

        public void AddCase() { throw new NotImplementedException("issue 8"); }

        public bool Send_AddEmail(MailItem mail) { throw new NotImplementedException("issue 8"); }
    }
}
