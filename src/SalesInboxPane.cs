using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AlbeVik;

namespace CustomTaskPane
{
    /// <summary>
    /// The sales-inbox pane: the CRM's page for one address, fetched with the signed-in user's
    /// token and shown as text (Mono has no usable WebBrowser).
    /// </summary>
    public class SalesInboxPane : UserControl
    {
        internal Label AddressLabel;
        internal TextBox PageText;

        public SalesInboxPane()
        {
            AddressLabel = new Label { Name = "AddressLabel", Dock = DockStyle.Top, Height = 20 };
            PageText = new TextBox { Name = "PageText", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Controls.Add(PageText);
            Controls.Add(AddressLabel);
        }

        /// <summary>
        /// Fetches the page; the address is shown above it when showAddress is set.
        /// </summary>
        public void ShowPage(string url, string address, bool showAddress)
        {
            AddressLabel.Text = address;
            AddressLabel.Visible = showAddress;
            string page = new EvdezaCRMHandler().urlAccess(url);
            // The end of a title, heading, paragraph or list item starts a new line.
            page = Regex.Replace(page, "</(title|h[1-6]|p|li)>", Environment.NewLine, RegexOptions.IgnoreCase);
            PageText.Text = WebUtility.HtmlDecode(Regex.Replace(page, "<[^>]*>", "")).Trim();
        }
    }
}
