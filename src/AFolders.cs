/*
 * Builds the file paths the add-in uses under the roaming application-data folder, copies URL and
 * branding settings out of the configuration document, and writes timestamped log entries.
 * Per-user paths are derived from userFolder, which stays empty until UserFolder is given a
 * non-empty value; until then those properties and methods return an empty string, and logging
 * falls back to the application-wide log. The URL properties only hold values after LoadURL has
 * run, and culture is filled by setLocale. The older folder layout is reached through
 * oldUserFolder, which only the UserFolder setter assigns, so the old-path properties depend on
 * that setter having received a plain user id.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Diagnostics;

namespace AlbeVik
{
   public class AFolders
    {
       #region Folders
       private static string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Replace('\\', '/') + "/zohocrm_outlook";
       /// <summary>
       /// Static fields initialise in textual order, so appFolder must stay declared above the
       /// fields built from it, or they would be built from null.
       /// </summary>
       private static string appLog = (appFolder + "/CRMAddInLog.log");
       private static string appConf = appFolder + "/" +UrlConstantClass.appConfFileName ;
       private static string dataFolder = appFolder + "/data";
       /// <summary>
       /// Empty means no user folder is chosen; every per-user path below compares against the
       /// empty string rather than null.
       /// </summary>
       private static string userFolder = "";
       #endregion

        #region FileNames
        /// <summary>
        /// Each file name starts with a slash so it can be appended straight onto a folder path.
        /// </summary>
        private static string mapOlEvdeza = "/mapolzoho.xml";
        private static string addData = "/adddata.xml";
        private static string modifyData = "/modifydata.xml";
        private static string deleteData = "/deletedata.xml";
        private static string evdezaConf = "/zohoconf.xml";
        private static string mapMailSyn = "/mapmailsync.xml";
        private static string userLog = "/zohocrm.log";
        #endregion

        #region Read-Only Properties
        /// <summary>
        /// Built from oldUserFolder, which only gets a value when UserFolder is set to a plain id,
        /// so this returns an empty string before that.
        /// </summary>
        public static string oldMap
        {
            get
            {
                if (oldUserFolder != "")
                    return oldUserFolder + "/" + mapOlEvdeza;
                return "";
            }
        }
        public static string ApplicationLog
        {
            get
            {                
                return appLog;
            }
        }
        /// <summary>
        /// Gives the per-user log path only once a user folder exists; WriteLog and WriteError use
        /// this to choose between the user log and the application log.
        /// </summary>
        public static string UserLog
        {
            get
            {
                if (userFolder != "")
                    return UserFolder + userLog;
                return "";
            }
        }
        #endregion

        #region Paths

        /// <summary>
        /// Set by ShowInfoBox just before it opens the information dialog, so it holds the message
        /// most recently passed there.
        /// </summary>
        public static String InfoMsg = "";
        #endregion
        #region AddinMethods
            private static string Zohocrmurl;
            private static string ZohocrmSalesInboxurl;
            private static string iamurl;
            private static string servicename;
            private static string proxySettings;
            private static string loadMenuBarAlone;
            public static string enableSaleInbox;

            /// <summary>
            /// Copies settings from the configuration document into static fields; before this
            /// runs, the URL properties return null. A missing setting comes back from GetValue as
            /// an empty string, which is what the checks below test for.
            /// </summary>
            public static void LoadURL(XMLDoc AppConf)
            {
                Zohocrmurl = AppConf.GetValue("//crmurl");  
                ZohocrmSalesInboxurl = AppConf.GetValue("//crmsalesinboxurl");
                // A missing sales-inbox URL is written into the document with the default and
                // saved, so later loads read it from the file instead of falling back again.
                if (ZohocrmSalesInboxurl.Equals(""))
                {
                    AppConf.AddChild("zohocrm", "crmsalesinboxurl", UrlConstantClass.crmsalesinboxurl, false, true);
                    AppConf.Savefile();
                    ZohocrmSalesInboxurl = UrlConstantClass.crmsalesinboxurl;
                }
                iamurl = AppConf.GetValue("//iamurl");
                servicename = AppConf.GetValue("//servicename");
                // The culture setting is only passed to UrlConstantClass here; the thread cultures
                // are changed separately by setLocale.
                UrlConstantClass.SetLocalization(AppConf.GetValue("//culture"));

                proxySettings = AppConf.GetValue("//ProxySettings"); 
                loadMenuBarAlone = AppConf.GetValue("//loadMenuBarAlone");
                enableSaleInbox = AppConf.GetValue("//enableSaleInbox");
                // Empty product and company names fall back to the defaults, so UrlConstantClass
                // never keeps an empty name after a load.
                if (AppConf.GetValue("//productName") != "")
                {
                    UrlConstantClass.productName = AppConf.GetValue("//productName");
                }
                else
                {
                    UrlConstantClass.productName = UrlConstantClass.DefaultproductName;

                }
                if (AppConf.GetValue("//companyName") != "")
                {
                    UrlConstantClass.companyName = AppConf.GetValue("//companyName");
                }
                else
                {
                    UrlConstantClass.companyName = UrlConstantClass.DefaultcompanyName;
                }
                AFolders.WriteLog("Zohocrmurl =" + Zohocrmurl);
                AFolders.WriteLog("iamurl =" + iamurl);
                AFolders.WriteLog("servicename =" + servicename);
                // This logs the static culture field that setLocale assigns, not the //culture
                // value read above.
                AFolders.WriteLog("culture =" + culture);
                AFolders.WriteLog("proxySettings =" + proxySettings);
                              
                AFolders.WriteLog("loadMenuBarAlone =" + loadMenuBarAlone);
              
            }
            public static string EvdezaCRMUrl
            {
                get
                {
                    return Zohocrmurl;

                }
            }
            public static string EvdezaCRMSalesInboxUrl
            {
                get
                {
                    return ZohocrmSalesInboxurl;
                }
            }
            public static string AccountUrl
            {
                get
                {
                    return iamurl;

                }
            }
            public static string ServiceName
            {
                get
                {
                    return servicename;

                }
            }
            /// <summary>
            /// Assigned only by setLocale; null until that has run.
            /// </summary>
            public static string culture;
            public static string ProxySettings
            {
                get
                {
                    return proxySettings;
                }
            }
            public static string LoadMenuBarAlone
            {
                get
                {
                    return loadMenuBarAlone;

                }
            }
            /// <summary>
            /// The stored text is parsed with bool.Parse, which accepts True or false in any letter
            /// case and throws on null or other text. On a throw the setting becomes True and is
            /// saved through AddInLoader, so the next read parses cleanly.
            /// </summary>
            public static bool EnableSaleInbox {
              get{
                  try
                  {
                      return bool.Parse(enableSaleInbox);
                      
                  }
                  catch (Exception)
                  {
                      enableSaleInbox = true.ToString();
                      AddInLoader.setEnableSaleInbox(enableSaleInbox);
                      return true;
                  }
              }
              // Stores True or False as text and saves it to the configuration document at once.
              set
              {
                  enableSaleInbox = value.ToString();
                AddInLoader.setEnableSaleInbox(enableSaleInbox);
              }
            }

            /// <summary>
            /// Null or empty input becomes en-US. culture is assigned before the CultureInfo is
            /// built, so an unknown name is still kept in culture when the constructor throws; the
            /// exception is logged and the thread cultures stay as they were.
            /// </summary>
            public static void setLocale(string Culture)
            {
                try
                {
                    if (Culture == null || Culture== "")
                        Culture = "en-US";
                    culture = Culture;
                    CultureInfo ExtractCultureInfo = new CultureInfo(culture);
                    Thread.CurrentThread.CurrentUICulture = ExtractCultureInfo;
                    Thread.CurrentThread.CurrentCulture = ExtractCultureInfo;
                }
                catch (Exception ex)
                {
                    WriteError("Error in setLocale", ex);
                }
            }
        #endregion
        #region FolderCreationMethods
        public static string AppFolder
            {
			 get { return appFolder; }
            }
            public static string AppConf
            {
                get { return appConf; }
            }
            public static string DataFolder
            {
			 get { return dataFolder; }
            }
            /// <summary>
            /// A value that already contains dataFolder is taken as a full path and stored
            /// unchanged, leaving oldUserFolder as it was. Any other non-empty value is treated as
            /// a user id: 123 gives dataFolder/123 and oldAppFolder/data/123. Null or empty clears
            /// userFolder but leaves oldUserFolder untouched.
            /// </summary>
            public static string UserFolder
            {
                get { return userFolder; }
                set
                {
                    if (value != null && !value.Equals(""))
                    {
                        if (value.Contains(dataFolder))
                        { userFolder = value; }
                        else if (value != "")
                        {
                            userFolder = dataFolder + "/" + value;
                            oldUserFolder = oldAppFolder + "/data/" + value;
                        }
                    }
                    else
                    {
                        userFolder = "";
                    }
                }
            }

            /// <summary>
            /// Module files sit in a subfolder per module, e.g. module Contacts gives
            /// UserFolder/Contacts/mapolzoho.xml; the methods that follow use the same pattern with
            /// their own file names.
            /// </summary>
            public static string MapOlEvdeza(string ModuleName)
            {
                if (userFolder!="")
                {
                    return UserFolder + "/" + ModuleName + mapOlEvdeza;
                }
                return "";
            }
            /// <summary>
            /// Returns the module subfolder itself, which holds the module files named by the
            /// methods around it.
            /// </summary>
            public static string ModuleFolder(string ModuleName)
            {
                if (userFolder != "")
                {
                    return UserFolder + "/" + ModuleName;
                }
                return "";
            }
            public static string AddData(string ModuleName)
            {
                if (userFolder!="")
                {
                    return UserFolder + "/" + ModuleName + addData;
                }
                return "";
            }
            /// <summary>
            /// Uses the file-name fields declared in the old-file region further down; static
            /// fields can be used before their declaration.
            /// </summary>
            public static string UnOltoEvdeza(string ModuleName)
            {
                if (userFolder != "")
                {
                    return UserFolder + "/" + ModuleName + uncheckedoltozoho;
                }
                return "";
            }
            public static string UnZohotoOl(string ModuleName)
            {
                if (userFolder != "")
                {
                    return UserFolder + "/" + ModuleName + uncheckedzohotool;
                }
                return "";
            }
            public static string ModifyData(string ModuleName)
            {
                if (userFolder!="")
                {
                    return UserFolder + "/" + ModuleName + modifyData;
                }
                return "";
            }
            public static string DeleteData(string ModuleName)
            {
                if (userFolder!="")
                {
                    return UserFolder + "/" + ModuleName + deleteData;
                }
                return "";
            }
            /// <summary>
            /// Unlike the module files, the configuration and mail-sync map files sit directly in
            /// the user folder.
            /// </summary>
            public static string EvdezaConf
            {
                get 
                {
                    if (userFolder!="")
                    {
                        return UserFolder + evdezaConf;
                    }
                    return "";
                }
            }
            public static string MapMailSyn
            {
                get 
                {
                    if (userFolder!="")
                    {
                        return UserFolder + mapMailSyn;
                    }
                    return "";
                }
                
            }
        #endregion

            /// <summary>
            /// Writes to the per-user log once UserFolder is set, otherwise to the application log.
            /// StackFrame(1) is the frame of whoever called WriteLog, so the entry names the
            /// calling method. With createNew the file is overwritten and a start banner line comes
            /// before the message; otherwise the entry is appended. A failure while writing the
            /// entry shows its stack trace in a message box instead of propagating.
            /// </summary>
            public static void WriteLog(string message,  bool createNew = false)
            {
                StreamWriter SW;
                string logPath =appLog;
                if (UserFolder != "")
                    logPath = UserLog;
                StringBuilder sb = new StringBuilder("");
                // The invariant culture keeps the stamp format the same whatever culture setLocale
                // chose: 24-hour time with milliseconds, then the AM/PM designator.
                sb.Append("[" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:fff tt", CultureInfo.InvariantCulture) + "]");
                sb.Append("[" + (new StackFrame(1, true)).GetMethod().Name + "::Info]");


                if (createNew)
                {
                    SW = new StreamWriter(logPath, false);
                    sb.Append("Evdeza CRM AddIn Starts Logging");
                    sb.Append(System.Environment.NewLine);
                    // The banner takes the first line, so the caller and message move onto a
                    // second line with a stamp that has no milliseconds.
                    sb.Append("[" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt", CultureInfo.InvariantCulture) + "]");
                    sb.Append("[" + (new StackFrame(1, true)).GetMethod().Name + "::Info]");
                }
                else
                {
                    SW = new StreamWriter(logPath, true);
                }
                try
                {
                    sb.Append(message);
                    SW.WriteLine(sb.ToString());
                    SW.Close();
                }
                catch (Exception m)
                {
                    MessageBox.Show(m.StackTrace, String.Format(Properties.Resources.MsgBox1_Title,UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                SW = null;
            }
            /// <summary>
            /// Always appends, to the same log WriteLog would pick. The entry holds the message,
            /// then ex.ToString(), then the stack trace again under an Ex stack heading. A null ex
            /// throws inside the try and ends in the message box.
            /// </summary>
            public static void WriteError(string message, Exception ex)
            {
                StreamWriter SW;
                string logPath = appLog;
                if (UserFolder != "")
                    logPath = UserLog;
                StringBuilder sb = new StringBuilder("");
                sb.Append("[" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:fff tt", CultureInfo.InvariantCulture) + "]");
                sb.Append("[" + (new StackFrame(1, true)).GetMethod().Name + "::Error]");
                SW = new StreamWriter(logPath, true);
                try
                {
                    sb.Append(message);
                    sb.Append(System.Environment.NewLine);
                    sb.Append(ex.ToString());
                    sb.Append(Environment.NewLine);
                    sb.AppendFormat("Ex stack:{0}", Environment.NewLine);
                    sb.Append(ex.StackTrace);
                    sb.Append(Environment.NewLine);
                    SW.WriteLine(sb.ToString());
                    SW.Close();
                }
                catch (Exception m)
                {
                    MessageBox.Show(m.StackTrace, String.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                SW = null;

            }

            /// <summary>
            /// The dialog is modal, so this returns only after the information box closes.
            /// </summary>
            public static void ShowInfoBox(string Msg) {
                AFolders.InfoMsg = Msg;
                AlbeVik.Forms.InformationBox _infoBox = new AlbeVik.Forms.InformationBox();
                _infoBox.StartPosition = FormStartPosition.CenterParent;
                _infoBox.ShowDialog();

            }

        #region OldFileChecker
            private static string uncheckedoltozoho = "/uncheckedoltozoho.xml";
            private static string uncheckedzohotool = "/uncheckedzohotool.xml";
            /// <summary>
            /// Normalised the same way as appFolder but under a different folder name, for finding
            /// files of the older layout.
            /// </summary>
            private static string oldAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Replace('\\', '/') + "/zohocrm";
            private static string oldUserFolder = "";
            private static string lastSynTime = "/lastsynctime.xml";
            public static string oldzohoConf
            {
                get
                {
                    if (oldUserFolder != "")
                    {
                        return oldUserFolder + "/" + evdezaConf;
                    }
                    return "";
                }
            }
            public static string oldLST
            {
                get
                {
                    if (oldUserFolder != "")
                    {
                        return oldUserFolder + "/" + lastSynTime;
                    }
                    return "";
                }
            }

            #region OldFileChecker

            /// <summary>
            /// Directory.Exists returns false for an empty path, so this is false until UserFolder
            /// has been set to a plain id.
            /// </summary>
            public static bool isOldPulg_inFolderExist()
            {
                try
                {

                    if (Directory.Exists(oldUserFolder))
                        return true;
                }
                catch (Exception ex)
                {
                    WriteError("Error in isOldPulg_inFolderExist", ex);

                }
                return false;
            }

            #endregion
            #region FolderCreationMethods

            /// <summary>
            /// Returns 1 when the folder was created, 2 when it already existed and 3 on an error
            /// that has been logged. With UserFolder still empty, Directory.Exists is false and
            /// CreateDirectory throws on the empty path, so the result is 3.
            /// </summary>
            public static int CreateUserIdFolder()
            {
                try
                {
                    if (!Directory.Exists(UserFolder))
                    {
                        Directory.CreateDirectory(UserFolder);
                        WriteLog("User Folder Created");

                        return 1;
                    }
                    else
                        return 2;
                }
                catch (Exception ex)
                {
                    WriteError("Error in CreateUserFolder", ex);
                    return 3;
                }
            }
            #endregion
        #endregion
    }
}
