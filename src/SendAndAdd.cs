using Microsoft.Office.Core;

namespace AlbeVik
{
    /// <summary>
    /// Puts the Send and Add button on a compose window's command bar.
    /// </summary>
    class SendAndAdd : AddInLoader
    {
        public static void sendandadd(CommandBar bar)
        {
            SendandAdd = (CommandBarButton)bar.Controls.Add(MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
            SendandAdd.Style = MsoButtonStyle.msoButtonIconAndCaption;
            SendandAdd.Caption = string.Format(Properties.Resources.Menu_sendAdd, UrlConstantClass.productName);
            SendandAdd.Tag = "SendAndAdd";
            SendandAdd.Click += Globals.ThisAddIn.SendandAdd_Click;
        }
    }
}
