using System.Collections.Generic;

namespace AlbeVik
{
    /// <summary>
    /// Module and action names shared with the CRM, and the mapping between them and the
    /// localized labels that the forms show.
    /// </summary>
    class Constants
    {
        public const string contactModule = "Contacts";
        public const string taskModule = "Tasks";
        public const string eventModule = "Events";
        public const string Mail = "Mail";
        public const string caseModule = "Cases";
        public const string leadModule = "Leads";
        public const string potentialModule = "Potentials";

        // These must equal the Names of the SettingsForm check boxes.
        public const string contactSingular = "Contact";
        public const string leadSingular = "Lead";

        public const string Get = "GET";
        public const string Add = "ADD";
        public const string Modify = "MODIFY";
        // Updateitems compares against both this constant and the literal "DELETE".
        public const string Delete = "DELETE";

        public const string EmailAddress = "Email";

        /// <summary>
        /// Localized label -> constant. Built on each call so that it follows the current UI culture.
        /// </summary>
        public static Dictionary<string, string> LocalLang_ConstantMapping
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { Properties.Resources.ModuleName_Contacts, contactModule },
                    { Properties.Resources.ModuleName_Leads, leadModule },
                    { Properties.Resources.ModuleName_Potentials, potentialModule },
                    { Properties.Resources.ContactsField_emailaddress, EmailAddress },
                    { Properties.Resources.PotentailField_potentailName, "PotentialName" }
                };
            }
        }

        /// <summary>
        /// Constant -> localized label.
        /// </summary>
        public static Dictionary<string, string> Constant_LocalLangMapping
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { contactSingular, Properties.Resources.ModuleName_Contact },
                    { leadSingular, Properties.Resources.ModuleName_Lead }
                };
            }
        }
    }
}
