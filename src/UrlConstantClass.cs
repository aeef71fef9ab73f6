/*
 * Holds shared static strings (host fragments, a scheme prefix, names, a config file name and help
 * links) and builds a language-selection button inside an Office command bar popup. Clicking the
 * button opens a modal dialog that lists specific cultures. Confirming a choice writes it into the
 * app configuration, saves the file, and then passes the choice to SetLocalization, which hands it
 * to AFolders.setLocale.
 */
using Microsoft.Office.Core;
using System.Windows.Forms;

namespace AlbeVik
{
    //This class holds important URL constants for which plugin will communicate with the Evdeza CRM
    class UrlConstantClass
    {
        //makeurl
        public static string crmurl = "crm.vendor.example/crm";
        /// <summary>
        /// These host values carry no scheme; the https field holds the prefix separately.
        /// </summary>
        public static string crmsalesinboxurl = "crmwidget.vendor.example/crm";
        public static string iamurl = "accounts.vendor.example/";
        public static string https = "https://";

        public static string servicename = "EvdezaCRM";
        public static string culture = "en-US";
        /// <summary>
        /// Neither field has an initializer, so both stay null until something assigns them.
        /// </summary>
        public static string companyName;
        public static string productName;
        public static string DefaultcompanyName = "Evdeza";
        public static string DefaultproductName = "Evdeza CRM";
        public static string EvdezaCRM = "Evdeza CRM";
        public static string Evdeza = "Evdeza";
        public static string appConfFileName = "AppConf.xml";
        public static string displayName = "CRM_OUTLOOK_WINDOWS_PLUGIN_";

        //Select language button
        public static CommandBarButton selectLang;

        //Urls for Login page help links
        public static string Url_authTokenHelpURL = "http://kbase.vendor.example/i-want-to-delete-my-auth-token-but-i-do-not-remember-it";
        public static string Url_otherCredtentialLoginURL = "https://www.vendor.example/crm/help/outlook/configure-plug-in-for-ms-outlook.html#Sign_In_Other_Credentials";
        public static string Url_twoFactorAuthHelpURL = "https://www.vendor.example/crm/help/outlook/configure-plug-in-for-ms-outlook.html#Sign_In_Two_Factor_Authentication";

        public static string Url_platform = "https://platform.vendor.example/vcrmapi/fetchVCRMAppData?";

        public static string addedToEvdeza
        {
            get
            {
                // If companyName is still null, C# string concatenation treats it as empty, so
                // this returns just "Added To ".
                return "Added To " + companyName;
            }
        }

        public static void addSelectLangCommandButton(CommandBarPopup DropDown)
        {
            // Type.Missing fills the optional id, parameter and position arguments, and the final
            // true marks the control as temporary, so Office does not persist it between sessions.
            selectLang = (CommandBarButton)DropDown.Controls.Add(MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
            selectLang.Style = MsoButtonStyle.msoButtonCaption;
            selectLang.Caption = Properties.Resources.Menu_selectLang;
            selectLang.Tag = "SelectLang";
            selectLang.Click += selectLang_Click;
        }

        /// <summary>
        /// Lets the user pick a culture from a list; the choice is stored in AppConf and applied.
        /// </summary>
        static void selectLang_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Form langForm = new Form { Text = Properties.Resources.Menu_selectLang, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, Width = 300, Height = 120 };
            ComboBox langCombo = new ComboBox { Name = "langCombo", DropDownStyle = ComboBoxStyle.DropDownList, Left = 10, Top = 10, Width = 260 };
            // SpecificCultures lists region-specific names such as "en-US" but leaves out neutral
            // ones such as "en".
            foreach (System.Globalization.CultureInfo info in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
                langCombo.Items.Add(info.Name);
            // If the current culture is not among the items, nothing is selected, which is why the
            // dialog result is checked together with a null selection.
            langCombo.SelectedItem = AFolders.culture;
            Button okButton = new Button { Text = "OK", Left = 195, Top = 45, DialogResult = DialogResult.OK };
            langForm.Controls.AddRange(new Control[] { langCombo, okButton });
            // Enter confirms the dialog; closing it another way gives a result other than OK, so
            // nothing is saved.
            langForm.AcceptButton = okButton;
            if (langForm.ShowDialog() == DialogResult.OK && langCombo.SelectedItem != null)
            {
                string selected = langCombo.SelectedItem.ToString();
                AddInLoader.appConf.AddChild("zohocrm", "culture", selected, false, true);
                // The choice is saved to the file before the locale is applied.
                AddInLoader.appConf.Savefile();
                SetLocalization(selected);
            }
        }

        //Method for setting localization
        public static void SetLocalization(string Lang)
        {
            AFolders.setLocale(Lang);
        }
    }
}
