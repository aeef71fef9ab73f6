using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace AlbeVik
{
    /// <summary>
    /// The add-in's engine: it holds the signed-in user's configuration and one handler per
    /// module, and runs the jobs that the ribbon and the menu start.
    /// </summary>
    partial class Synchroniser
    {
        private static Outlook.Application olApplication;
        private static XMLDoc zohoconf = new XMLDoc();
        private static Dictionary<string, OLHandler> handlers = new Dictionary<string, OLHandler>();

        public static Outlook.Application OlApplication
        {
            get { return olApplication; }
            set
            {
                olApplication = value;
                OLHandler.OlApplication = value;
            }
        }

        /// <summary>
        /// The signed-in user's configuration (zohoconf.xml in the user folder). Before sign-in it
        /// is an empty document that is never saved.
        /// </summary>
        public static XMLDoc Zohoconf
        {
            get { return zohoconf; }
        }

        /// <summary>
        /// The handler of a module; null while no user is signed in.
        /// </summary>
        public static OLHandler OLhandler(string module)
        {
            OLHandler handler;
            handlers.TryGetValue(module, out handler);
            return handler;
        }

        /// <summary>
        /// Signs in with the given login, then checks the licence; only a passed check sets the
        /// user up.
        /// </summary>
        public bool signInCRM(string userName, string password)
        {
            EvdezaCRMHandler crm = new EvdezaCRMHandler();
            if (crm.loginToCRM(userName, password) && crm.bLicenseCheck())
            {
                return setUpUser();
            }
            return false;
        }

        /// <summary>
        /// Reuses the login saved for the user who was signed in last, through the licence check.
        /// </summary>
        public bool checkSignedIn()
        {
            string lastUser = AddInLoader.appConf.GetValue("//lastuser");
            if (lastUser == "")
                return false;
            AFolders.UserFolder = lastUser;
            zohoconf = new XMLDoc();
            zohoconf.CreateRLoadXMLDoc("zohocrm", AFolders.EvdezaConf);
            string token = zohoconf.GetValue("//logindtls/authtoken");
            if (token == "")
                return false;
            EvdezaCRMHandler crm = new EvdezaCRMHandler();
            crm.AuthToken = token;
            crm.UserName = zohoconf.GetValue("//logindtls/username");
            return crm.bLicenseCheck() && setUpUser();
        }

        /// <summary>
        /// The setup after a passed licence check: user folder, configuration with the login
        /// details, handlers with their files, user roles, the earlier plug-in's mappings, and the
        /// ribbon set signed in.
        /// </summary>
        public static bool setUpUser()
        {
            try
            {
                EvdezaCRMHandler crm = new EvdezaCRMHandler();
                AFolders.UserFolder = EvdezaCRMHandler.EvdezaUserID;
                AFolders.CreateUserIdFolder();
                zohoconf = new XMLDoc();
                zohoconf.CreateRLoadXMLDoc("zohocrm", AFolders.EvdezaConf);
                zohoconf.AddChild("", "logindtls", "", false, true);
                zohoconf.AddChild("//logindtls", "authtoken", crm.AuthToken, false, true);
                zohoconf.AddChild("//logindtls", "username", crm.UserName, false, true);
                ntfyconflict = zohoconf.GetValue("//ntfyconflict") == "" ? "0" : zohoconf.GetValue("//ntfyconflict");
                zohoconf.Savefile();
                AddInLoader.appConf.AddChild("zohocrm", "lastuser", EvdezaCRMHandler.EvdezaUserID, false, true);
                AddInLoader.appConf.Savefile();

                handlers.Clear();
                foreach (string module in new string[] { Constants.contactModule, Constants.taskModule, Constants.eventModule })
                {
                    Directory.CreateDirectory(AFolders.ModuleFolder(module));
                    XMLDoc map = new XMLDoc();
                    map.CreateRLoadXMLDoc("mapolzoho", AFolders.MapOlEvdeza(module));
                    if (module == Constants.contactModule)
                        handlers[module] = new ContactHandler(zohoconf, map);
                    else if (module == Constants.taskModule)
                        handlers[module] = new TaskHandler(zohoconf, map);
                    else
                        handlers[module] = new CalenderHandler(zohoconf, map);
                    handlers[module].LoadXMLFiles();
                }
                handlers[Constants.Mail] = new MailHandler(zohoconf);

                crm.get_userRole(Constants.contactModule);
                crm.get_userRole(Constants.taskModule);
                crm.get_userRole(Constants.caseModule);
                carryOverOldMappings();
                zohoconf.Savefile();

                ButtonHandler.DisableLogIn();
                if (Globals.Ribbons.Ribbon2 != null)
                    Globals.Ribbons.Ribbon2.SendAndAdd.Enabled = true;
                return true;
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in setUpUser", ex);
                return false;
            }
        }

        /// <summary>
        /// The mappings of the earlier plug-in are carried over once: each one goes to the first
        /// handler whose item type it fits.
        /// </summary>
        private static void carryOverOldMappings()
        {
            if (zohoconf.GetValue("//oldMapDone") == "Yes" || !AFolders.isOldPulg_inFolderExist())
                return;
            XMLDoc oldMap = new XMLDoc();
            if (oldMap.CreateRLoadXMLDoc("", AFolders.oldMap) == 1)
            {
                foreach (XmlNode node in oldMap.XmlDocObj.DocumentElement.ChildNodes)
                {
                    if (node.Attributes == null || node.Attributes["entryid"] == null || node.Attributes["entityid"] == null)
                        continue;
                    foreach (string module in new string[] { Constants.contactModule, Constants.taskModule, Constants.eventModule })
                    {
                        if (handlers[module].old_newMapping(node.Attributes["entryid"].Value, node.Attributes["entityid"].Value) != 2)
                            break;
                    }
                }
                foreach (string module in new string[] { Constants.contactModule, Constants.taskModule, Constants.eventModule })
                    handlers[module].saveXML();
            }
            zohoconf.AddChild("", "oldMapDone", "Yes", false, true);
        }

        /// <summary>
        /// Signs out from the CRM; the handlers stop listening and the ribbon goes back to the
        /// signed-out state.
        /// </summary>
        public bool signOutCRM()
        {
            bool result = new EvdezaCRMHandler().logoutFromCRM(true);
            foreach (OLHandler handler in handlers.Values)
                handler.changingFolderListening(null);
            handlers.Clear();
            ButtonHandler.EnableLogIn();
            if (Globals.Ribbons.Ribbon2 != null)
                Globals.Ribbons.Ribbon2.SendAndAdd.Enabled = false;
            return result;
        }

        /// <summary>
        /// Saves what the settings form changed.
        /// </summary>
        public static void settingFormDone()
        {
            zohoconf.AddChild("", "ntfyconflict", ntfyconflict, false, true);
            zohoconf.Savefile();
        }

        /// <summary>
        /// Outlook is closing: pending and mapping files and the configuration are saved.
        /// </summary>
        public void exitOutlook()
        {
            foreach (KeyValuePair<string, OLHandler> handler in handlers)
            {
                if (handler.Key != Constants.Mail)
                    handler.Value.saveXML();
            }
            if (EvdezaCRMHandler.isSignedIn())
                zohoconf.Savefile();
        }
    }
}
