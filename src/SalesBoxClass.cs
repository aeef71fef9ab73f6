using System;
using System.Web;
using Microsoft.Office.Interop.Outlook;

namespace AlbeVik
{
    /// <summary>
    /// The sales-inbox pane for the selected mail.
    /// </summary>
    class SalesBoxClass
    {
        /// <summary>
        /// With the sales inbox enabled, a signed-in user and one mail selected, the pane shows the
        /// CRM's sales-inbox page for the mail's sender; otherwise the pane hides.
        /// </summary>
        public static void ActiveExplorer_SelectionChange()
        {
            try
            {
                Microsoft.Office.Tools.CustomTaskPane pane = null;
                foreach (Microsoft.Office.Tools.CustomTaskPane p in Globals.ThisAddIn.CustomTaskPanes)
                {
                    if (p.Control is CustomTaskPane.SalesInboxPane)
                        pane = p;
                }
                MailItem mail = null;
                Selection selection = Synchroniser.OlApplication.ActiveExplorer().Selection;
                if (AFolders.EnableSaleInbox && EvdezaCRMHandler.isSignedIn() && selection.Count == 1)
                {
                    object item = selection[1];
                    mail = item as MailItem;
                }
                if (mail == null)
                {
                    if (pane != null)
                        pane.Visible = false;
                    return;
                }
                string address = MailHandler.getSenderEmailAddress(mail);
                if (pane == null)
                    pane = Globals.ThisAddIn.CustomTaskPanes.Add(new CustomTaskPane.SalesInboxPane(), Properties.Resources.SalesInbox_Title1);
                ((CustomTaskPane.SalesInboxPane)pane.Control).ShowPage(UrlConstantClass.https + AFolders.EvdezaCRMSalesInboxUrl + "?email=" + HttpUtility.UrlEncode(address),
                    address, AddInLoader.showsalesinboxUrl());
                pane.Visible = true;
            }
            catch (System.Exception ex)
            {
                AFolders.WriteError("Error in ActiveExplorer_SelectionChange", ex);
            }
        }
    }
}
