/*
 * Talks to a CRM web service over HTTPS for a desktop mail add-in. It signs in to get an auth
 * token, checks the license, reads per-module permissions, pulls added, updated and deleted
 * records page by page, and pushes records in size-limited batches. Nearly every request URL is
 * built by CreateUrlSB and sent through urlAccess, which adds the Authorization header from the
 * static token and any configured proxy, and returns the response body or "" on failure. Session
 * state (token, user id, user name, case status, permission flags) lives in static fields, so
 * every instance shares it. loginToCRM must set the token first, and bLicenseCheck sets the user
 * id that isSignedIn and the batch senders depend on.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Web;
using System.Diagnostics;
using CustomTaskPane;
using Microsoft.Win32;

namespace AlbeVik
{
    /// <summary>
    /// Only EvdezaTime and doubleQuotes belong to an instance. Everything else is static, so a new
    /// instance created anywhere sees the session that another instance set up.
    /// </summary>
    class EvdezaCRMHandler
    {
        /// <summary>
        /// Pattern for a sortable 24-hour timestamp: four-digit year, month and day, then hours,
        /// minutes and seconds.
        /// </summary>
        private const string LAST_SYNC_FORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Shared session token. loginToCRM sets it, logoutFromCRM clears it, and urlAccess sends
        /// it in the Authorization header of every non-login request.
        /// </summary>
        private static string evdezaAuthToken;
        /// <summary>
        /// Starts as "" so that isSignedIn can compare it before any license check has run.
        /// bLicenseCheck fills it from the server's zuid element, and logoutFromCRM empties it
        /// again.
        /// </summary>
        private static string EvdezaUserId = "";
        /// <summary>
        /// Holds the server's caseStatus value with its curly braces removed. It is set only when
        /// the license check returns ALLOWED or EnableEvaluateSuccess.
        /// </summary>
        private static string caseStatus;
        /// <summary>
        /// Server sync time taken from the first page of get_AddData on this instance. It stays ""
        /// until that call succeeds.
        /// </summary>
        string EvdezaTime = "";
        private static string EvdezaUserName;

        /// <summary>
        /// Character code of the double-quote character.
        /// </summary>
        int doubleQuotes = 34;

        public EvdezaCRMHandler()
        {

        }

        /// <summary>
        /// Signed-in state depends only on the user id. A successful loginToCRM alone does not
        /// change it; a later bLicenseCheck has to store a zuid first.
        /// </summary>
        public static bool isSignedIn()
        {
            if (EvdezaUserId.Equals(""))
                return false;
            else
                return true;
        }

        public static string EvdezaUserID
        {
            get
            {
                return EvdezaUserId;
            }
        }

        /// <summary>
        /// Although this is an instance property, it reads and writes the static token, so setting
        /// it on one instance changes the token every instance sends.
        /// </summary>
        public String AuthToken
        {
            get { return evdezaAuthToken; }
            set { evdezaAuthToken = value; }
        }

        /// <summary>
        /// Instance wrapper over the static user name, which is shared in the same way as the
        /// token.
        /// </summary>
        public String UserName
        {
            get { return EvdezaUserName; }
            set { EvdezaUserName = value; }
        }

        public string CaseStatus
        {
            get
            {
                return caseStatus;
            }
        }

        /// <summary>
        /// Exposes the sync time captured by get_AddData on this same instance only.
        /// </summary>
        public string evdezaTime
        {
            get
            {
                return EvdezaTime;
            }
        }

        /// <summary>
        /// Every permission starts as true, so all actions are allowed until get_userRole or
        /// bLicenseCheck loads the server's values. isUserInRole reads these flags.
        /// </summary>
        public static bool viewContact = true, createContact = true, modifyContact = true, deleteContact = true, viewActivity = true, createActivity = true, modifyActivity = true, deleteActivity = true, createCase = true;
        /// <summary>
        /// Asks the server for the role of one module. The userInRole element is expected to hold
        /// four comma-separated booleans in the order view, create, modify, delete. For example,
        /// "true,false,true,false" for the contact module leaves createContact and deleteContact
        /// false. Any other count of values leaves every flag as it was.
        /// </summary>
        public void get_userRole(string Modulename)
        {
            if (CheckForInternetConnection())
            {
                try
                {
                    StringBuilder sburl = CreateUrlSB("USER_ROLE");
                    sburl.Append("&moduletype=" + Modulename);
                    string sResult = urlAccess(sburl.ToString());

                    string recordxml = XMLDoc.getSingleElementValue(sResult, "//userInRole");
                    string[] membervalue = recordxml.Split(new Char[] { ',' });
                    if (membervalue.Length == 4)
                    {
                        if (Modulename.Equals(Constants.contactModule))
                        {
                            // bool.Parse throws on anything other than true or false, ignoring
                            // case. The catch below logs the error, and any flags assigned before
                            // the failing value keep their new values.
                            viewContact = bool.Parse(membervalue[0]); createContact = bool.Parse(membervalue[1]); modifyContact = bool.Parse(membervalue[2]); deleteContact = bool.Parse(membervalue[3]);
                        }
                        else if (Modulename.Equals(Constants.caseModule))
                        {
                            // The case module has a single flag, so only the second (create) value
                            // is used.
                            createCase = bool.Parse(membervalue[1]);
                        }
                        else
                        {
                            // Any module other than contacts or cases updates the shared activity
                            // flags.
                            viewActivity = bool.Parse(membervalue[0]); createActivity = bool.Parse(membervalue[1]); modifyActivity = bool.Parse(membervalue[2]); deleteActivity = bool.Parse(membervalue[3]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in get_userRole", ex);
                }
            }
        }

        /// <summary>
        /// Pulls records added since LST in pages of 500, using start_index. It returns null on an
        /// empty response (which also happens when there is no connection), on cancellation, or
        /// when a page lacks its root element. Otherwise it joins the inner XML of every page under
        /// one added&lt;module&gt; root. For example, 1200 records take requests at offsets 0, 500
        /// and 1000 returning 500, 500 and 200 records, and the short third page ends the loop.
        /// </summary>
        public XMLDoc get_AddData(string ModuleName, string LST, bool synOrgData)
        {
            AFolders.WriteLog("Inside get_AddData", false);
            const int pageSize = 500;
            int startIndex = 0;
            bool loopcondition = true;
            string recordsXml = "";
            XMLDoc resultdoc = new XMLDoc();

            // Starts the getAdd progress phase. The loop then moves FunctionProgress toward 90,
            // and the final step adds the last 10.
            ProgressHandler.startFunctionProgress((int)ProgressHandler.Functions.getAdd, string.Format(Properties.Resources.Progress1_01, UrlConstantClass.productName));
            do
            {
                AFolders.WriteLog("set #:" + (startIndex / pageSize).ToString(), false);
                StringBuilder sburl = CreateUrlSB("GET_ADDED_" + ModuleName.ToUpper());
                sburl.Append("&lastsynctime=" + HttpUtility.UrlEncode(LST));
                sburl.Append("&start_index=" + HttpUtility.UrlEncode(startIndex.ToString()));
                sburl.Append("&syncorgdata=" + HttpUtility.UrlEncode(synOrgData.ToString()));
                string sResult = "";

                if (CheckForInternetConnection())
                {
                    sResult = urlAccess(sburl.ToString());
                }

                // Checking for cancellation only between pages means a running request always
                // finishes first. Any pages gathered so far are thrown away.
                if (sResult.Equals("") || ProgressHandler.isProgressCancelled())
                {
                    return null;
                }
                XMLDoc resultXML = new XMLDoc();
                // The expected root name is lower-cased, so module "Contacts" looks for
                // //addedcontacts.
                if (!resultXML.LoadXmlFromString(sResult) || resultXML.GetNode("//added" + ModuleName.ToLower()) == null)
                {
                    return null;
                }
                else
                {
                    // Only the first page is read for syncTime. The node is deleted before
                    // InnerXml is taken so that it does not end up among the records.
                    if (startIndex == 0)
                    {
                        this.EvdezaTime = resultXML.GetNode("//syncTime").InnerText;
                        resultXML.DeleteNode("//syncTime");
                    }
                    recordsXml += resultXML.XmlDocObj.DocumentElement.InnerXml;
                }

                // Counting happens after syncTime is removed, so a first page of 500 records still
                // counts as full.
                int count = resultXML.GetNode("//added" + ModuleName.ToLower()).ChildNodes.Count;

                // A short page is the last one. A page of exactly 500 triggers one more request,
                // so exactly 1000 records cost a third call that returns none.
                if ((count < pageSize) || count == 0)
                {
                    loopcondition = false;
                    ProgressHandler.FunctionProgress = 90.0;
                }
                else
                {
                    startIndex += pageSize;
                    // Each full page closes half the remaining gap to 90: 0, then 45, then 67.5,
                    // then 78.75. The value never passes 90 until the last page sets it.
                    ProgressHandler.FunctionProgress += (90.0 - ProgressHandler.FunctionProgress) / 2;
                }
            } while (loopcondition);
            // The pages' inner XML has no single root until it is wrapped here. LoadXmlFromString
            // needs that root to parse the combined records.
            recordsXml = "<added" + ModuleName.ToLower() + ">" + recordsXml + "</added" + ModuleName.ToLower() + ">";
            resultdoc.LoadXmlFromString(recordsXml);
            ProgressHandler.FunctionProgress += 10;
            AFolders.WriteLog("ending get_AddData", false);
            return resultdoc;
        }

        /// <summary>
        /// Same paging scheme as get_AddData, but it uses the GET_UPDATED_ action and the
        /// updated&lt;module&gt; root, and it does not read a syncTime. The final 10 percent of
        /// progress is split into two steps of 5, around the wrapping and parsing.
        /// </summary>
        public XMLDoc get_ModifyData(string ModuleName, string LST, bool synOrgData)
        {
            const int pageSize = 500;
            int startIndex = 0;
            bool loopcondition = true;
            string recordsXml = "";
            XMLDoc resultdoc = new XMLDoc();

            ProgressHandler.startFunctionProgress((int)ProgressHandler.Functions.getModify, string.Format(Properties.Resources.Progress1_02, UrlConstantClass.productName));
            do
            {
                AFolders.WriteLog("set #:" + (startIndex / pageSize).ToString(), false);
                StringBuilder sburl = CreateUrlSB("GET_UPDATED_" + ModuleName.ToUpper());
                sburl.Append("&lastsynctime=" + HttpUtility.UrlEncode(LST));
                sburl.Append("&start_index=" + HttpUtility.UrlEncode(startIndex.ToString()));
                sburl.Append("&syncorgdata=" + HttpUtility.UrlEncode(synOrgData.ToString()));
                string sResult = "";

                if (CheckForInternetConnection())
                {
                    sResult = urlAccess(sburl.ToString());
                }

                if (sResult.Equals("") || ProgressHandler.isProgressCancelled())
                {
                    return null;
                }
                XMLDoc resultXML = new XMLDoc();
                if (!resultXML.LoadXmlFromString(sResult) || resultXML.GetNode("//updated" + ModuleName.ToLower()) == null)
                {
                    return null;
                }
                else
                {
                    recordsXml += resultXML.XmlDocObj.DocumentElement.InnerXml;
                }

                int count = resultXML.GetNode("//updated" + ModuleName.ToLower()).ChildNodes.Count;

                if ((count < pageSize) || count == 0)
                {
                    loopcondition = false;
                    ProgressHandler.FunctionProgress = 90.0;
                }
                else
                {
                    startIndex += pageSize;
                    ProgressHandler.FunctionProgress += (90.0 - ProgressHandler.FunctionProgress) / 2;
                }
            } while (loopcondition);
            ProgressHandler.FunctionProgress += 5;
            recordsXml = "<updated" + ModuleName.ToLower() + ">" + recordsXml + "</updated" + ModuleName.ToLower() + ">";
            resultdoc.LoadXmlFromString(recordsXml);
            ProgressHandler.FunctionProgress += 5;
            return resultdoc;
        }

        /// <summary>
        /// Sends the local mapping entries to the server in batches of up to 500 and collects the
        /// server's deleted-record replies. The result is a string of joined fragments with the
        /// deleted&lt;module&gt; wrappers and line breaks stripped, not a parsed document. Entries
        /// whose entityid is NAZ are removed from mapfile itself, so the caller's document changes.
        /// Any cancellation or empty batch reply returns null.
        /// </summary>
        public string get_DeleteData(string ModuleName, XMLDoc mapfile, bool synOrgData)
        {
            XMLDoc bulkXML = new XMLDoc();
            string recordsXml = "";
            // Each batch is built under a fresh root of this name before it is posted as bulkxml.
            bulkXML.CreateRLoadXMLDoc("zohoolmapping");

            AFolders.WriteLog("get_DeleteData from CRM", false);
            ProgressHandler.startFunctionProgress((int)ProgressHandler.Functions.getDelete, string.Format(Properties.Resources.Progress1_04, UrlConstantClass.productName));
            XmlNode maps = mapfile.XmlDocObj.DocumentElement;           
            int deletedRecordsCount=0;
            // Expected request count, rounded up: 1201 entries give 2 full batches plus 1, so 3
            // requests.
            int total = (maps.ChildNodes.Count / 500);
            if ((maps.ChildNodes.Count % 500) != 0)
            {
                total = total + 1;
            }

            // Half of the progress bar is spread over entries and half over requests, so a full
            // run adds up to 100.
            double progressPerRecord = (50.0 / maps.ChildNodes.Count);
            double progressPerRequest = (50.0 / total);

            for (int i = 0; i < maps.ChildNodes.Count; i++)
            {
                XmlNode map = maps.ChildNodes[i];
                if (ProgressHandler.isProgressCancelled())
                {
                    return null;
                }
                // Every mapping child must carry an entityid attribute. Without one, the indexer
                // returns null and reading Value throws.
                string entityId = map.Attributes["entityid"].Value;

                if (entityId.Equals("NAZ"))
                {
                    AFolders.WriteLog("NAZ Map entityID", false);
                    // RemoveChild shifts later siblings down by one. The i-- keeps the loop on the
                    // same index, so the next entry is not skipped.
                    maps.RemoveChild(map);
                    i--;
                    continue;
                }
                bulkXML.MergeNode(map);
                deletedRecordsCount++;
                // A batch is sent when it reaches a multiple of 500, or when no later sibling has
                // an entityid other than NAZ. The second case means this is the last entry that
                // can be sent.
                if ((deletedRecordsCount % 500) == 0 || map.SelectSingleNode("following-sibling::*[@entityid!='NAZ']") == null)
                {
                    StringBuilder sburl = this.CreateUrlSB("GET_DELETED_" + ModuleName.ToUpper());
                    sburl.Append("&syncorgdata=" + HttpUtility.UrlEncode(synOrgData.ToString()));
                    string xmlContent = "bulkxml=" + HttpUtility.UrlEncode(bulkXML.XmlDocObj.OuterXml);
                    string sResult = "";
                    if (CheckForInternetConnection())
                    {
                        sResult = urlAccess(sburl.ToString(), xmlContent);
                    }

                    // An empty reply from any batch, including a failed connection check, abandons
                    // the whole run. Replies from earlier batches are discarded.
                    if (sResult.Equals(""))
                    {
                        return null;
                    }

                    recordsXml = recordsXml + sResult;

                    // A fresh document per batch keeps entries that were already sent out of the
                    // next post.
                    bulkXML = new XMLDoc();
                    bulkXML.CreateRLoadXMLDoc("zohoolmapping");
                    ProgressHandler.FunctionProgress += progressPerRequest;
                }
                ProgressHandler.FunctionProgress += progressPerRecord;
            }
            // Removes the opening, self-closing and closing wrappers of every batch reply, leaving
            // only the record elements side by side.
            recordsXml = recordsXml.Replace("<deleted" + ModuleName.ToLower() + ">", "");
            recordsXml = recordsXml.Replace("<deleted" + ModuleName.ToLower() + "/>", "");
            recordsXml = recordsXml.Replace("</deleted" + ModuleName.ToLower() + ">", "");
            // Removes carriage returns (13) and then line feeds (10) so that the joined fragments
            // form one line.
            recordsXml = recordsXml.Replace("" + (char)13, "");
            recordsXml = recordsXml.Replace("" + (char)10, ""); //removes #10 "new line" char                    

            ProgressHandler.FunctionProgress = 100.0;
            return recordsXml;
        }

        /// <summary>
        /// Pushes the records under Data's root in batches limited both by
        /// Synchroniser.getDataSendLimit and by about 800000 characters of XML. Each reply's inner
        /// XML is joined under one result root. The work runs only with a connection, a stored user
        /// id and the module's create permission; Constants.Add is checked whatever curdAction is.
        /// Otherwise the method returns just the empty root document.
        /// </summary>
        public XMLDoc BulkItems_CRM(string Module, XMLDoc Data, string curdAction,bool isCompleteSync)
        {
            AFolders.WriteLog("Inside BulkItems_CRM EvdezaUserId::" + EvdezaUserId, false);

            int count = 0;
            string result = "";
            XMLDoc resultdoc = new XMLDoc();
            XmlNode dataitem = Data.XmlDocObj.DocumentElement;
            int dataSendLimit = Synchroniser.getDataSendLimit();
            // The limit is compared with string lengths, so it counts characters rather than
            // encoded bytes.
            int maximumBytes = 800000; // Roughly 0.8 Mb

            if (CheckForInternetConnection(isCompleteSync) && EvdezaUserId != "" && isUserInRole(Module, Constants.Add))
            {
                XMLDoc bulkXML = new XMLDoc();
                bulkXML.CreateRLoadXMLDoc("outlook");
                // Records and requests each take 45 percent of progress, and the two steps of 5 at
                // the end bring the total to 100.
                double progressPerRecord = 45.0 / dataitem.ChildNodes.Count;
                double progressPerRequest = (45.0 / Math.Ceiling((double)dataitem.ChildNodes.Count / dataSendLimit));
                int RequestNumber = 1;
                // Starts from the length of the empty root document, so the wrapper counts against
                // the limit.
                int totalBytes = bulkXML.XmlDocObj.OuterXml.Length;
                bool bytesExceeds = false;
                for (int i = 0; i < dataitem.ChildNodes.Count; i++)
                {
                    XmlNode item = dataitem.ChildNodes[i];
                    // A record that would pass the limit is still accepted when the batch is
                    // empty. This way a single oversized record goes out alone instead of being
                    // rejected on every pass.
                    if ((totalBytes + item.OuterXml.Length) < maximumBytes || bulkXML.Count() == 0)
                    {
                        bulkXML.MergeNode(item);
                        totalBytes = totalBytes + item.OuterXml.Length;
                    }
                    else
                    {
                        // Stepping i back makes the rejected record the first one of the next
                        // batch, after bytesExceeds forces the current batch to be sent.
                        i = i - 1;
                        bytesExceeds = true;
                    }
                    count++;
                    if (isCompleteSync)
                    {
                        ProgressHandler.FunctionProgress += progressPerRecord;
                    }
                    // A batch is sent when the size limit is hit, when the count limit is reached,
                    // or at the last record. With 1200 small records and a limit of 500, sends
                    // happen at i = 499, 999 and 1199.
                    if (bytesExceeds ||  count == dataSendLimit || i == (dataitem.ChildNodes.Count - 1))
                    {
                        StringBuilder sburl = CreateUrlSB("BULKCRUD");
                        sburl.Append("&crudAction=" + HttpUtility.UrlEncode(curdAction));
                        sburl.Append("&moduletype=" + HttpUtility.UrlEncode(Module));
                        string xmlContent = "bulkxml=" + HttpUtility.UrlEncode(bulkXML.XmlDocObj.OuterXml);
                        AFolders.WriteLog("Request # :" + RequestNumber + " Till: " + i + " Count:" + bulkXML.Count(), false);
                        RequestNumber++;

                        XMLDoc bulkResult = new XMLDoc();
                        // A reply that does not parse as XML adds nothing to the result, so that
                        // batch's outcome is silently missing from the returned document.
                        if (bulkResult.LoadXmlFromString(urlAccess(sburl.ToString(), xmlContent)))
                        {
                            result = result + bulkResult.XmlDocObj.DocumentElement.InnerXml;
                        }


                        // Resets the batch, its size and its count together. Leaving any of them
                        // out would carry the limits over from the batch just sent.
                        bulkXML = new XMLDoc();
                        bulkXML.CreateRLoadXMLDoc("outlook");
                        totalBytes = bulkXML.XmlDocObj.OuterXml.Length;
                        bytesExceeds = false;
                        count = 0;
                        if (isCompleteSync)
                        {
                            ProgressHandler.FunctionProgress += progressPerRequest;
                        }
                    }
                }
            }
            // The replies' inner XML is wrapped in a root with an XML declaration, so the result
            // parses even when nothing was sent.
            result = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><zohocrm>" + result + "</zohocrm>";
            if (isCompleteSync)
            {
                ProgressHandler.FunctionProgress += 5;
            }
            resultdoc.LoadXmlFromString(result);
            AFolders.WriteLog("Result count:" + resultdoc.Count(), false);
            if (isCompleteSync)
            {
                ProgressHandler.FunctionProgress += 5;
            }
            return resultdoc;
        }

        /// <summary>
        /// Turns a module and action into one of the static permission flags. For the case module,
        /// createCase is returned whatever the action is. Any module other than contacts or cases
        /// uses the activity flags. An action that matches none of the constants gives false.
        /// </summary>
        public static bool isUserInRole(string Module, string Action)
        {
            bool role = false;
            if (Module.Equals(Constants.contactModule))
            {
                if (Action.Equals(Constants.Get)) role = viewContact;
                else if (Action.Equals(Constants.Add)) role = createContact;
                else if (Action.Equals(Constants.Modify)) role = modifyContact;
                else if (Action.Equals(Constants.Delete)) role = deleteContact;
            }
            else if (Module.Equals(Constants.caseModule))
            {
                role = createCase;
            }
            else
            {
                if (Action.Equals(Constants.Get)) role = viewActivity;
                else if (Action.Equals(Constants.Add)) role = createActivity;
                else if (Action.Equals(Constants.Modify)) role = modifyActivity;
                else if (Action.Equals(Constants.Delete)) role = deleteActivity;
            }
            AFolders.WriteLog("Module:" + Module + " Action:" + Action + " result:" + role, false);
            return role;
        }

        /// <summary>
        /// Sends one batched action (Action becomes the olAction) for the records under Data's
        /// root. The gating, batching and progress work the same way as in BulkItems_CRM, but here
        /// the permission checked is Action itself. For DELETE, only the entityid attributes are
        /// sent, as a semicolon-separated idlist form field, and the raw reply text is joined
        /// rather than parsed.
        /// </summary>
        public XMLDoc Updateitems(string Module, string Action, XMLDoc Data, bool iscompleteSync, bool SynOrgData)
        {
            AFolders.WriteLog("Updateitems EvdezaUserId Now::" + EvdezaUserId, false);
            int count = 0;
            string result = "";
            string deletedData = "";
            XMLDoc resultdoc = new XMLDoc();
            XmlNode dataitem = Data.XmlDocObj.DocumentElement;
            int dataSendLimit = Synchroniser.getDataSendLimit();
            int maximumBytes = 800000; // Roughly 0.8 Mb
            // Deletes use a much smaller budget, at most 500 ids or 10000 characters per request,
            // because only the ids are sent.
            if (Action == "DELETE")
            {
                dataSendLimit = 500;
                maximumBytes = 10000;
            }
            if (CheckForInternetConnection(iscompleteSync) && EvdezaUserId != ""  && isUserInRole(Module, Action))
            {
                XMLDoc bulkXML = new XMLDoc();
                bulkXML.CreateRLoadXMLDoc("outlook");
                double progressPerRecord = 45.0 / dataitem.ChildNodes.Count;
                double progressPerRequest = (45.0 / Math.Ceiling((double)dataitem.ChildNodes.Count / dataSendLimit));
                int RequestNumber = 1;
                int totalBytes = bulkXML.XmlDocObj.OuterXml.Length;
                bool bytesExceeds = false;

                for (int i = 0; i < dataitem.ChildNodes.Count; i++)
                {
                    XmlNode item = dataitem.ChildNodes[i];
                    if (Action == "DELETE")
                    {
                        string entityId = item.Attributes["entityid"].Value;
                        // Each id costs its length plus one for the semicolon. With 19-character
                        // ids each costs 20, so about 500 fit, less the starting length of the
                        // empty root document.
                        if ((totalBytes + (entityId.Length) + 1) < maximumBytes)
                        {
                            // Builds "id1;id2;" with a trailing semicolon after every id.
                            deletedData = deletedData + entityId + ";";
                            totalBytes = totalBytes + entityId.Length + 1;
                        }
                        else
                        {
                            i = i - 1;
                            bytesExceeds = true;
                        }
                    }
                    else
                    {
                        // Same rule as in BulkItems_CRM: an oversized record is accepted only when
                        // the batch is empty.
                        if ((totalBytes + item.OuterXml.Length) < maximumBytes || bulkXML.Count() == 0)
                        {
                            bulkXML.MergeNode(item);
                            totalBytes = totalBytes + item.OuterXml.Length;
                        }
                        else
                        {
                            i = i - 1;
                            bytesExceeds = true;
                        }
                    }                                          
                    count++;
                    if (iscompleteSync)
                    {
                        ProgressHandler.FunctionProgress += progressPerRecord;
                    }
                    if (bytesExceeds || count == dataSendLimit || i == (dataitem.ChildNodes.Count - 1))
                    {
                        // The caller's Action string goes into olAction unencoded, so it must
                        // already be safe for a URL.
                        StringBuilder sburl = CreateUrlSB(Action);
                        sburl.Append("&moduletype=" + HttpUtility.UrlEncode(Module));
                        sburl.Append("&syncorgdata=" + HttpUtility.UrlEncode(SynOrgData.ToString()));
                        string xmlContent = "";
                        if (Action == "DELETE")
                        {
                            // For deletes only the id list is posted; bulkXML stays empty.
                            xmlContent = "idlist=" + HttpUtility.UrlEncode(deletedData);
                        }
                        else
                        {
                            xmlContent = "bulkxml=" + HttpUtility.UrlEncode(bulkXML.XmlDocObj.OuterXml);
                        }
                        AFolders.WriteLog("Request # :" + RequestNumber + " Till: " + i + " Count:" + bulkXML.Count(), false);
                        RequestNumber++;

                        string sResult = urlAccess(sburl.ToString(), xmlContent);
                        if (Action == "DELETE")
                        {
                            // Delete replies are joined as raw text under the result root. They
                            // are not parsed first, so they must themselves be well-formed
                            // fragments for the final load to succeed.
                            result = result + sResult;
                        }
                        else
                        {
                            XMLDoc bulkResult = new XMLDoc();
                            if (bulkResult.LoadXmlFromString(sResult))
                            {
                                result = result + bulkResult.XmlDocObj.DocumentElement.InnerXml;
                            }
                        }

                        bulkXML = new XMLDoc();
                        bulkXML.CreateRLoadXMLDoc("outlook");
                        totalBytes = bulkXML.XmlDocObj.OuterXml.Length;
                        bytesExceeds = false;
                        count = 0;
                        // The id list is reset along with the XML batch, so ids that were already
                        // sent are not posted again.
                        deletedData = "";
                        if (iscompleteSync)
                        {
                            ProgressHandler.FunctionProgress += progressPerRequest;
                        }
                    }
                }
            }
            result = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><zohocrm>" + result + "</zohocrm>";
            if (iscompleteSync)
            {
                ProgressHandler.FunctionProgress += 5;
            }
            resultdoc.LoadXmlFromString(result);
            AFolders.WriteLog("Return Count:" + resultdoc.Count(), false);
            if (iscompleteSync)
            {
                ProgressHandler.FunctionProgress += 5;
            }
            return resultdoc;
        }

        /// <summary>
        /// Builds the base request URL: scheme, CRM host, service path and olAction. Callers add
        /// further parameters, each starting with "&amp;". OLAction is appended without encoding.
        /// </summary>
        private StringBuilder CreateUrlSB(string OLAction)
        {
            StringBuilder Url = new StringBuilder(UrlConstantClass.https + AFolders.EvdezaCRMUrl);
            Url.Append("/services/EvdezaCRMSoapAPI?");
            Url.Append("olAction=" + OLAction);        
            return Url;
        }

        /// <summary>
        /// Check for Login licence from Server
        /// </summary>
        public bool bLicenseCheck()
        {
            // Sends the plugin's assembly version, the host's major version and the account
            // details. The licensecheck element decides the outcome: ALLOWED or
            // EnableEvaluateSuccess return true, and the other known values log out and may show a
            // message. Any exception returns false.
            AFolders.WriteLog("Inside bLicenseCheck", false);
            bool retval = false;

            if (CheckForInternetConnection())
            {
                try
                {
                    StringBuilder sburl = CreateUrlSB("LICENSECHECK");
                    Assembly SyncAssembly = Assembly.GetAssembly(typeof(EvdezaCRMHandler));
                    AssemblyName name = new AssemblyName(SyncAssembly.FullName);
                    // The version parameter has the form "Plugin..<assembly version>..", followed
                    // by "Word..<host major version>".
                    sburl.Append("&version=Plugin.." + name.Version + "..");
                    sburl.Append("Word.." + OLHandler.getOutlookMajorVersion());
                    string bulkXMLContent = "bulkxml=" + OLHandler.getAccountsDetails();
                    string sResult = urlAccess(sburl.ToString(), bulkXMLContent);
                    AFolders.WriteLog("License check Result:" + sResult, false);
                    string result = null;
                    result = XMLDoc.getSingleElementValue(sResult, "//licensecheck");
                    // The user id is stored from zuid before the result is examined. The logout
                    // branches clear it again, but the createaccount branch and any unrecognised
                    // result keep it.
                    EvdezaUserId = XMLDoc.getSingleElementValue(sResult, "//zuid");

                    // A reply containing createaccount is handled first, whatever licensecheck
                    // says, and leaves retval false.
                    if (sResult.Contains("createaccount"))
                    {
                        MessageBox.Show(Properties.Resources.MsgBox_SignupAndLogin, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (result == "ALLOWED")
                    {
                        retval = true;
                        // The braces are stripped, so "{a,b}" is stored as "a,b".
                        caseStatus = XMLDoc.getSingleElementValue(sResult, "//caseStatus");
                        caseStatus = caseStatus.Replace("{", "");
                        caseStatus = caseStatus.Replace("}", "");
                    }
                    else if (result == "")
                    {
                        // An empty licensecheck value, which also covers a failed request, ends
                        // the session.
                        logoutFromCRM(true);
                    }
                    else if (result == "NOTALLOWED")
                    {
                        logoutFromCRM(true);
                    }
                    else if (result == "AskAdminToEnable")
                    {
                        logoutFromCRM(true);
                        MessageBox.Show(string.Format(Properties.Resources.MsgBox_EnableOLStatusByAdmin, UrlConstantClass.productName), string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (result == "Purchase")
                    {
                        logoutFromCRM(true);
                        MessageBox.Show(string.Format(Properties.Resources.MsgBox_TrialOverPurchase, UrlConstantClass.productName), string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (result == "EnableEvaluateSuccess")
                    {
                        retval = true;
                        MessageBox.Show(string.Format(Properties.Resources.MsgBox_TrialEnableSuccess, UrlConstantClass.productName), string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        caseStatus = XMLDoc.getSingleElementValue(sResult, "//caseStatus");
                        caseStatus = caseStatus.Replace("{", "");
                        caseStatus = caseStatus.Replace("}", "");
                        // This reply packs both modules' roles as eight booleans: contact view,
                        // create, modify, delete, then the same four for activities. createCase is
                        // not touched, and any other count leaves every flag unchanged.
                        string recordxml = XMLDoc.getSingleElementValue(sResult, "//userInRole");
                        string[] membervalue = recordxml.Split(new Char[] { ',' });
                        if (membervalue.Length == 8) { viewContact = bool.Parse(membervalue[0]); createContact = bool.Parse(membervalue[1]); modifyContact = bool.Parse(membervalue[2]); deleteContact = bool.Parse(membervalue[3]); viewActivity = bool.Parse(membervalue[4]); createActivity = bool.Parse(membervalue[5]); modifyActivity = bool.Parse(membervalue[6]); deleteActivity = bool.Parse(membervalue[7]); }
                    }

                    // The server notification is offered only after a successful check.
                    if (retval == true)
                    {
                        ShowMsgFromServer(sResult, name);
                    }
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in LicenseCheck", ex);
                    retval = false;
                }
            }
            return retval;
        }

        /// <summary>
        /// Shows a server-sent notification at most once per notification number. It appears only
        /// when nid is greater than the number already stored. With upgrade "True" it also needs a
        /// newer version than the running assembly and a known installer file name, which is
        /// appended to notifyUrl. With "False" it shows directly, and any other value shows
        /// nothing. Parse failures on an empty or malformed nid or version are caught and logged.
        /// </summary>
        private void ShowMsgFromServer(string sResult, AssemblyName name)
        {
            AFolders.WriteLog("Inside ShowMsgFromServer", false);
            try
            {
                string resultnotification = XMLDoc.getSingleElementValue(sResult, "//notification");
                string upgrade = XMLDoc.getSingleElementValue(sResult, "//upgrade");
                string notifyUrl = XMLDoc.getSingleElementValue(sResult, "//notifyUrl");
                string versionnumber = XMLDoc.getSingleElementValue(sResult, "//versionnumber");
                string nid = XMLDoc.getSingleElementValue(sResult, "//nid");
                Int64 shownmsgnum = AddInLoader.getShowMsgNo();
                
                // Int64.Parse throws when nid is empty or not a number, which sends control to the
                // catch below.
                if (shownmsgnum < Int64.Parse(nid))
                {

                        if (upgrade.Equals("True"))
                        {
                            Version newVersion = new Version(versionnumber);
                            Version currentVersion = name.Version;
                            // CompareTo goes component by component, so a server version equal to
                            // the running one shows no upgrade message.
                            if (newVersion.CompareTo(currentVersion) > 0)
                            {
                                string fileName = getFileName();
                                // An empty file name means the host's bitness could not be
                                // determined, and the upgrade message is skipped.
                                if (!fileName.Equals(""))
                                {
                                    notifyUrl += fileName;
                                    ShowMsg(nid, resultnotification, notifyUrl);
                                }
                             }

                        }
                        else if (upgrade.Equals("False"))
                        {
                            ShowMsg(nid, resultnotification, notifyUrl);
                        }
                    
                }
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in ShowMsgFromServer", ex);
            }
        }

        /// <summary>
        /// Picks the installer file name from the host application's bitness. A major version below
        /// 14 always gets the 32-bit file. Otherwise it reads the Bitness value under the machine
        /// registry path for that major version. The result is "" when the key or value is missing
        /// or holds anything other than x86 or x64.
        /// </summary>
        private string getFileName()
        {
            AFolders.WriteLog("Inside getFileName", false);
            string val = "";
            // The Version constructor needs at least major.minor, and throws on other text.
            Version ver = new Version(Synchroniser.OlApplication.Version);
            if (ver.Major < 14)
            {
                val = "AlbeVik_32bit.exe";
            }
            else
            {
                // For major version 16 the path segment becomes "16.0".
                string path = @"SOFTWARE\Microsoft\Office\" + ver.Major + ".0" + @"\Outlook";
                RegistryKey outlookKey = Registry.LocalMachine.OpenSubKey(path);
                if (outlookKey != null && outlookKey.GetValue("Bitness") != null)
                {
                    string bitValue = (string)outlookKey.GetValue("Bitness");
                        if (bitValue.Equals("x86"))
                        {
                            val = "AlbeVik_32bit.exe";
                        }
                        else if (bitValue.Equals("x64"))
                        {
                            val = "AlbeVik_64bit.exe";
                        }
                    }
                }
            return val;
        }

        /// <summary>
        /// Shows the notification with OK and Cancel. OK opens notifyUrl only if it is an http or
        /// https address. The notification number is saved whichever button is pressed, so the
        /// message is not shown again.
        /// </summary>
        private void ShowMsg(string nid, string notification, string notifyUrl)
        {
            DialogResult resultdialog = MessageBox.Show(notification, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (resultdialog == DialogResult.OK)
            {
                if (isWebUrl(notifyUrl))
                {
                    Process.Start(notifyUrl);
                }
                else
                {
                    AFolders.WriteLog("ShowMsg: notifyUrl is not a web address, not opened", false);
                }
            }
            try
            {
                // Saving nid as shownmsgnum is what raises the threshold that ShowMsgFromServer
                // compares against.
                AddInLoader.appConf.AddChild("", "shownmsgnum", nid, true);
                AddInLoader.appConf.Savefile();
                AFolders.WriteLog("Zohoconf: Adding ShownMsgNo", false);
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in setShownMsgNo", ex);
            }
        }

        private static bool isWebUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Logouts from CRM
        /// </summary>
        public bool logoutFromCRM(bool showMsg = true)
        {
            // Runs only when the connection check passes. It deletes the stored login details,
            // asks the account server to delete the token, and counts any reply containing TRUE,
            // ignoring case, as success. The local session is cleared and login re-enabled even
            // when the server call fails or throws. With no connection, nothing is cleared.
            bool logoutResult = false;
            if (CheckForInternetConnection(showMsg))
            {
                try
                {
                    Synchroniser.Zohoconf.DeleteNode("//logindtls");
                    Synchroniser.Zohoconf.Savefile();
                    StringBuilder sburl = new StringBuilder(UrlConstantClass.https + AFolders.AccountUrl);
                    // Platform configurations not hosted on the iam host use the .do endpoint with
                    // a crmauthtoken parameter. All others use the apiauthtoken/delete path.
                    if (UrlConstantClass.appConfFileName.Contains("PlatForm") && !AFolders.AccountUrl.Contains(UrlConstantClass.iamurl))
                        sburl.Append("/deleteapiauthtoken.do?crmauthtoken=" + evdezaAuthToken.Trim());
                    else
                        sburl.Append("apiauthtoken/delete?AUTHTOKEN=" + evdezaAuthToken.Trim());
                    if (urlAccess(sburl.ToString()).IndexOf("TRUE", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        if (showMsg)
                        {
                            AFolders.WriteLog("Logout sucess", false);
                        }
                        logoutResult = true;
                    }
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in logoutFromCRM", ex);
                }
                // Clearing happens outside the try, so the local session ends even when the server
                // request throws.
                evdezaAuthToken = "";
                EvdezaUserId = "";
                EvdezaUserName = "";
                ButtonHandler.EnableLogIn();
            }
            return logoutResult;
        }

        /// <summary>
        /// Reads a value from flat JSON by plain text search rather than parsing. It finds "key":
        /// and scans from the character after the first one following the colon until it reaches a
        /// comma or a closing brace, then removes quotes. For {"status":true,"token":"ab"} and key
        /// token, the slice is "ab" in quotes, which becomes ab. A value containing a comma is cut
        /// short. A missing key gives "".
        /// </summary>
        private string getJSonValue(string JsonString,string Key)
        {
            AFolders.WriteLog("Key:" + Key, false);
            Key = "\"" + Key + "\":";
            if (!JsonString.Contains(Key))
            {
               AFolders.WriteLog(" return empty", false);
               return "";
            }
            int startidx = JsonString.IndexOf(Key) + Key.Length, c = startidx;
            do
            {
                c++;
            }
            while ((!(JsonString[c].Equals(','))) && (!(JsonString[c].Equals('}'))));
            string resultValue = JsonString.Substring(startidx, (c - startidx));
            resultValue = resultValue.Replace("\"", "");
            AFolders.WriteLog("resultValue length:" + resultValue.Length, false);
            return resultValue;
        }

        /// <summary>
        /// Posts the credentials to the account token endpoint and asks for JSON. A true status
        /// stores the token and user name and returns true at once. If status is false but a
        /// location is returned, the data-centre hosts are rebuilt from response cookies and the
        /// login is retried once. Otherwise the response text picks a message. In the last case, a
        /// plain-text AUTHTOKEN=...RESULT= body is parsed for the token.
        /// </summary>
        public bool loginToCRM(string userName, string password,bool firstcall=true)
        {
            AFolders.WriteLog("Inside loginToCRM", false);
            Assembly SyncAssembly = Assembly.GetAssembly(typeof(EvdezaCRMHandler));
            AssemblyName name = new AssemblyName(SyncAssembly.FullName);
            bool loginResult = false;            
            if (CheckForInternetConnection())
            {
                try
                {
                    AFolders.WriteLog("CheckForInternetConnection = true", false);
                    StringBuilder sburl = new StringBuilder(UrlConstantClass.https + AFolders.AccountUrl);
                    if (UrlConstantClass.appConfFileName.Contains("PlatForm") && !AFolders.AccountUrl.Contains(UrlConstantClass.iamurl))
                        sburl.Append("/apiauthtoken.do?");
                    else
                        sburl.Append("apiauthtoken/nb/create?");
                    // The form body carries scope, display name (including the assembly version),
                    // email and password. All values are URL-encoded except the scope.
                    string valuetoget = "SCOPE=" + AFolders.ServiceName + "/crmapi&DISPLAY_NAME=" + HttpUtility.UrlEncode(UrlConstantClass.displayName + name.Version.ToString()) + "&EMAIL_ID=" + HttpUtility.UrlEncode(userName) + "&PASSWORD=" + HttpUtility.UrlEncode(password);
                    CookieCollection cookies = new CookieCollection();
                    // Passing true makes urlAccess send X-Accept: json without an Authorization
                    // header and copy the response cookies into this collection.
                    string loginResponse = urlAccess(sburl.ToString(), valuetoget,true,cookies);
                    AFolders.WriteLog("Login Result length:" + loginResponse.Length, false);
                    string locationVal = getJSonValue(loginResponse, "location");
                    bool status;
                    // A missing or non-boolean status counts as failure.
                    if (!bool.TryParse(getJSonValue(loginResponse, "status"), out status))
                    {
                        status = false;
                    }
                    string token = getJSonValue(loginResponse, "token");
                    if (status)
                    {
                        evdezaAuthToken = token;
                        EvdezaUserName = userName;
                        return true;
                    }
                    else
                    {
                        if (!locationVal.Equals(""))
                        {                     
                            string accountUrl = UrlConstantClass.iamurl;
                            string crmUrl = UrlConstantClass.crmurl;
                            // The redirect cookies is_pfx, dcl_bd and dcl_pfx must all be present.
                            // A missing one makes the indexer return null, the access throws, and
                            // the catch shows the login-failure message.
                            bool isprefix = bool.Parse(cookies["is_pfx"].Value);
                            string dcl_bd = cookies["dcl_bd"].Value;
                            string dcl_pfx = cookies["dcl_pfx"].Value;                            
                            if (isprefix)
                            {
                                // With prefix "eu", each host gets "eu-" put in front. The next
                                // lines then swap the base domain for dcl_bd.
                                accountUrl = dcl_pfx + "-" + UrlConstantClass.iamurl; crmUrl = dcl_pfx + "-" + UrlConstantClass.crmurl;
                            }
                            accountUrl = accountUrl.Replace("evdeza.com", dcl_bd);
                            crmUrl = crmUrl.Replace("evdeza.com", dcl_bd);
                            AddInLoader.setCrmURL(crmUrl, accountUrl);
                            if (firstcall)
                            {
                                // firstcall=false stops the recursion. If the retried request
                                // still gets a location, it falls through to the message checks
                                // below.
                                return loginToCRM(userName, password, false);
                            }
                        }
                        if (loginResponse.Contains("EXCEEDED_MAXIMUM_ALLOWED_AUTHTOKENS"))
                        {
                            MessageBox.Show(Properties.Resources.MsgBox_AuthTokenExceedMsg, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Process.Start(UrlConstantClass.Url_authTokenHelpURL);
                        }
                        else if (loginResponse.Contains("Proxy Authentication Required"))
                        {
                            MessageBox.Show(Properties.Resources.MsgBox_ProxyRequired, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (loginResponse.Contains("WEB_LOGIN_REQUIRED"))
                        {
                            MessageBox.Show(Properties.Resources.MsgBox_TwoFactorAuthentication, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                                      MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Process.Start(UrlConstantClass.Url_twoFactorAuthHelpURL);
                        }
                        else if (loginResponse.Contains("NO_SUCH_USER") || loginResponse.Contains("RESULT") == false)
                        {
                            MessageBox.Show(Properties.Resources.MsgBox_LoginfailureMessage, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // Handles the plain-text form by taking the text from AUTHTOKEN= up to
                            // RESULT=, then removing the prefix and trimming.
                            // "AUTHTOKEN=abc\nRESULT=TRUE" yields "abc". This branch returns true
                            // through loginResult.
                            int start = loginResponse.IndexOf("AUTHTOKEN=");
                            int lenth = loginResponse.IndexOf("RESULT=") - start;
                            evdezaAuthToken = loginResponse.Substring(start, lenth);
                            evdezaAuthToken = evdezaAuthToken.Replace("AUTHTOKEN=", "");
                            evdezaAuthToken = evdezaAuthToken.Trim();
                            EvdezaUserName = userName;
                            loginResult = true;
                        }

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.Resources.MsgBox_LoginfailureMessage, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                    AFolders.WriteError("Error in loginToCRM", ex);
                }
            }
            return loginResult;
        }

        /// <summary>
        /// whether internet is available
        /// </summary>
        public static bool CheckForInternetConnection(bool showMsg = true)
        {
            try
            {
                // This reports whether any network interface is up. It does not contact the CRM
                // server, so a later request can still fail.
                bool isAvailble = NetworkInterface.GetIsNetworkAvailable();
                if (!isAvailble)
                {
                    if (showMsg)
                    {
                        MessageBox.Show(Properties.Resources.MsgBox_CheckInternet, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                return isAvailble;
            }
            catch
            {
                // A failure while querying interfaces counts as offline, and the same message is
                // shown.
                if (showMsg)
                {
                    MessageBox.Show(Properties.Resources.MsgBox_CheckInternet, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return false;
            }
        }

        /// <summary>
        /// Builds a proxy from the stored, encrypted proxy settings. After decryption the settings
        /// are pipe-separated: enabled flag, host, user, password, port and domain. A proxy is
        /// built only when the first field is exactly "True". Empty settings, too few fields, a bad
        /// port or a decryption failure all give null, so no proxy is used.
        /// </summary>
        public WebProxy SetProxy()
        {
            WebProxy proxyServer = null;
            try
            {
                string ip = null;
                string proxyUsername = null;
                string proxyPassword = null;
                string proxyPort = null;
                string proxyDomain = null;
                string proxyString = AFolders.ProxySettings;
                if (!proxyString.Equals(""))  /* As ciphering key is constant*/
                {
                    proxyString = Crypt.Decrypt(proxyString, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 3, "IV_PLACEHOLDER16", 256);
                    string[] proxySettings = proxyString.Split('|');
                    if (proxySettings[0].Equals("True"))
                    {
                        ip = proxySettings[1];
                        proxyUsername = proxySettings[2];
                        proxyPassword = proxySettings[3];
                        proxyPort = proxySettings[4];
                        proxyDomain = proxySettings[5];
                        // Expect100Continue is set process-wide, so it also affects requests that
                        // do not go through this proxy.
                        ServicePointManager.Expect100Continue = false;
                        // Convert.ToInt32 throws on a non-numeric port, which is caught below and
                        // results in no proxy.
                        proxyServer = new WebProxy(ip, Convert.ToInt32(proxyPort));
                        proxyServer.BypassProxyOnLocal = true;
                        proxyServer.Credentials = new NetworkCredential(proxyUsername, proxyPassword, proxyDomain);
                    }
                }
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in SetProxy", ex);
            }
            return proxyServer;
        }

        /// <summary>
        /// Sends one request and returns the whole response body. Non-empty content makes it a form
        /// POST, and empty content a GET. Any exception, including the WebException that
        /// GetResponse throws for error status codes, is logged and returns "". The one exception
        /// is a proxy-authentication failure, which returns the marker text that loginToCRM looks
        /// for.
        /// </summary>
        public string urlAccess(string url, string content = "", bool isLogin = false,CookieCollection cookies=null)
        {
            string url_content = "";
            try
            {
                string logUrl = url;
                int tokenIdx = logUrl.IndexOf("authtoken=", StringComparison.OrdinalIgnoreCase);
                if (tokenIdx >= 0)
                {
                    // Everything from authtoken= onward is cut from the logged URL, so any
                    // parameters after the token are hidden as well.
                    logUrl = logUrl.Substring(0, tokenIdx) + "authtoken=***";
                }
                AFolders.WriteLog("url:" + logUrl, false);
                // These are process-wide ServicePointManager settings, applied again on every
                // call.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                
                HttpWebRequest httprequest = (HttpWebRequest)WebRequest.Create(url);
                httprequest.CookieContainer = new CookieContainer();
                // The callback accepts a server certificate only when no TLS policy errors were
                // reported.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(ValidateRemoteCertificate);
                WebProxy proxyServer = SetProxy();
                if (proxyServer != null)
                {
                    httprequest.Proxy = proxyServer;
                }
                // Login requests send only X-Accept. Platform configurations send the bare token,
                // and all others send the token after an "Evdeza-authtoken " prefix.
                if (isLogin)
                {
                    httprequest.Headers.Add("X-Accept", "json");
                }
                else if(UrlConstantClass.appConfFileName.Contains("PlatForm") && !AFolders.AccountUrl.Contains(UrlConstantClass.iamurl))
                {
                    httprequest.Headers.Add("Authorization", evdezaAuthToken);
                }
                else
                {
                    httprequest.Headers.Add("Authorization", "Evdeza-authtoken " + evdezaAuthToken);
                }
                // Compare returns a positive value for any non-empty string, so every non-empty
                // content is posted. It must already be URL-encoded, as form bodies are.
                if (string.Compare(content, "") > 0)
                {
                    httprequest.Method = "POST";
                    httprequest.ContentType = "application/x-www-form-urlencoded";
                    byte[] contentbyte = Encoding.UTF8.GetBytes(content);
                    httprequest.ContentLength = contentbyte.Length;
                    Stream postData = httprequest.GetRequestStream();
                    postData.Write(contentbyte, 0, contentbyte.Length);
                    postData.Close();
                }
                else
                {
                    httprequest.Method = "GET";
                }
                HttpWebResponse httpresponse = (HttpWebResponse)httprequest.GetResponse();
                if (isLogin)
                {
                    // On the login path, cookies must be non-null, or this line throws and the
                    // call returns "".
                    cookies.Add(httpresponse.Cookies);
                }
                StreamReader sreader = new StreamReader(httpresponse.GetResponseStream());
                url_content = sreader.ReadToEnd();
                httpresponse.Close();
                sreader = null;
                httpresponse = null;
                httprequest = null;
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in urlAccess", ex);
                // Only this case returns text after a failure. Callers compare against the exact
                // marker string.
                if (ex.ToString().Contains("Proxy Authentication Required"))
                {
                    url_content = "Proxy Authentication Required";
                }
            }
            return url_content;
        }
        /// <summary>
        /// Returns true only when SslPolicyErrors is None, so any name mismatch, untrusted chain or
        /// missing certificate aborts the request.
        /// </summary>
        private bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        /// <summary>
        /// Search the MailAddress present in CRM or Not
        /// </summary>
        public string searchByMail(string Module, string Criteria, string value)
        {
            // Criteria changes the request only for the potential module searched by email
            // address, which adds subModule=Contacts. Errors or no connection return "".
            string sResult = "";
            if (CheckForInternetConnection())
            {
                try
                {
                    StringBuilder sburl = CreateUrlSB("SEARCHBYEMAIL");                    
                    sburl.Append("&moduletype=" + HttpUtility.UrlEncode(Module));
                    if (Module.Equals(Constants.potentialModule) && Criteria.Equals(Constants.EmailAddress))
                    {
                        sburl.Append("&subModule=Contacts");
                    }
                    sburl.Append("&emailId=" + HttpUtility.UrlEncode(value));
                    sResult = urlAccess(sburl.ToString());   
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in searchByEmail", ex);
                }
            }
            return sResult;
        }

        /// <summary>
        /// Adds a new Activity in CRM
        /// </summary>
        public string AddMail(XMLDoc mailItemXml)
        {
            // Posts the mail item's XML as bulkxml. The raw server reply is returned, or "" on no
            // connection or error.
            string sResult = "";
            if (CheckForInternetConnection())
            {
                try
                {
                    StringBuilder sburl = CreateUrlSB("ADDMAIL");
                    string xmlContent = "bulkxml=" + HttpUtility.UrlEncode(mailItemXml.XmlDocObj.OuterXml);
                    sResult = urlAccess(sburl.ToString(), xmlContent);
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in AddMail", ex);
                }
            }
            return sResult;
        }

        /// <summary>
        /// Adds a new Case in CRM
        /// </summary>
        public string AddCase(XMLDoc mailItemXml,string mailContent)
        {
            // Posts three form fields: the message details XML, the contact module name and the
            // mail body, each URL-encoded.
            string sResult = "";
            if (CheckForInternetConnection())
            {
                try
                {
                    StringBuilder sburl = CreateUrlSB("NewAddCase");
                    string xmlContent = "messageDetails=" + HttpUtility.UrlEncode(mailItemXml.XmlDocObj.OuterXml);
                    xmlContent += "&moduletype=" + HttpUtility.UrlEncode(Constants.contactModule);
                    xmlContent += "&mailContent=" + HttpUtility.UrlEncode(mailContent);
                    sResult = urlAccess(sburl.ToString(), xmlContent);
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in AddCase", ex);
                }
            }
            return sResult;
        }

        /// <summary>
        /// FileContent is posted as the request body unchanged, so it must already be form-encoded.
        /// Empty content would send a GET instead of a POST.
        /// </summary>
        public string AddAttachment(string FileContent)
        {
            string ret = "";
            if (CheckForInternetConnection())
            {
                try
                {
                    StringBuilder sburl = CreateUrlSB("ADDATTACHSTOEMAILFROMSENTITEM");
                    ret = urlAccess(sburl.ToString(), FileContent);
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in AddAttachment", ex);
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the platform lookup URL instead of CreateUrlSB, with CRMurl appended unencoded. It
        /// reads APP_NAME with getJSonValue and returns "" when the key is absent or there is no
        /// connection.
        /// </summary>
        public string GetPlatformAppName(string CRMurl)
        {
            string AppName = "";
            if (CheckForInternetConnection())
            {
                StringBuilder sburl = new StringBuilder(UrlConstantClass.Url_platform);
                sburl.Append("type=url");
                sburl.Append("&appUrl="+ CRMurl);
                string SResult = urlAccess(sburl.ToString());
                AppName = getJSonValue(SResult, "APP_NAME");
                AFolders.WriteLog("SResult:" + SResult, false);
                AFolders.WriteLog("APP_NAME:" + AppName, false);
            }
            return AppName;
        }
    }
}
