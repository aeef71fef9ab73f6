/*
 * Connects the Outlook contacts folder to a sync engine that lives in the OLHandler base class, in
 * both directions. When Outlook raises add, change or before-move events, a contact is turned into
 * XML through a field map. It is then queued in addData, modifyData or deleteData under its
 * Outlook entryid, and AutoSyncOL is called. Whether a contact is queued as an add, a modify or a
 * delete depends on whether mapolzoho already holds a node linking that entryid to an entityid.
 * For the other direction, CreateItem writes an incoming XML record into a reused or newly added
 * contact. getFields builds the field map from a stored config string and writes a default string
 * the first time.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.Collections;
using Microsoft.Office.Interop.Outlook;
using AlbeVik.Properties;

namespace AlbeVik
{

    class ContactHandler : OLHandler
    {
        #region Contact Constructor
        /// <summary>
        /// The node names are assigned before getCategoriesInOL and getFolder run, so those base
        /// calls can use them.
        /// </summary>
        public ContactHandler(XMLDoc ZC, XMLDoc Mapolzoho)
            : base(ZC)
        {
            DefaultFolder = OLHandler.nameSapaceObj.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
            mapolzoho = Mapolzoho;
            XmlFolderNodeName = "cntsfldr";
            XmlAutoAddNodeName = "addcontact";
            XmlFieldsNodeName = "ContactFields";
            XmlCategoryNodeName = "ContactCategory";
            XmlSynOrgData = "cntSynOrgData";
            ModuleName = Constants.contactModule;
            ItemName = "contactitem";
            ItemType = "IPM.Contact";
            getCategoriesInOL();
            getFolder();
            // mapolzoho is only saved here when it is non-null, but the event handlers below call
            // it without any check.
            if (mapolzoho != null)
                mapolzoho.Savefile();
            AFolders.WriteLog("Inside Contact Handler contructor ",false);
        }
        #endregion
        #region Check Whether contact available
        /// <summary>
        /// Returns true when at least one contact in syncFolder has this Email1Address and passes
        /// the selected-category filter. Returns false when syncFolder is null or nothing matches.
        /// </summary>
        public bool IscntAvailable(string email)
        {
            Items items;
            if (syncFolder != null)
            {
                items = syncFolder.Items.Restrict("[Email1Address] = " + '"' + email + '"');
                foreach (ContactItem item in items)
                {
                    if (olitemInSelectedCategories(item, SelectedCategories))
                        return true;
                }
            }
            return false;
        }
        #endregion
        #region CreateItem
        /// <summary>
        /// Writes one incoming XML record into Outlook and returns the contact's EntryID, or "" if
        /// anything throws. An existing contact is reused only if it matches the record and has no
        /// node in mapolzoho. This stops two records from being merged into the same contact.
        /// </summary>
        protected override string CreateItem(XmlNode item)
        {
            try
            {
                AFolders.WriteLog("Inside CreateItem",false);
                ContactItem newContact = null;
                Items items = null;
                XmlNode email = item.SelectSingleNode("emailaddress");
                // With an email, the match is on Email1Address alone. Without one, the match is on
                // contacts that have no email and the same given name and surname.
                if (email != null && !email.InnerText.Equals(""))
                {
                    items = syncFolder.Items.Restrict("[Email1Address] = " + '"' + email.InnerText + '"');
                }
                else
                {
                    string lname = "", fname = "";
                    if (item.SelectSingleNode("lastname") != null)
                    {
                        lname = item.SelectSingleNode("lastname").InnerText;
                    }
                    if (item.SelectSingleNode("firstname") != null)
                    {
                        fname = item.SelectSingleNode("firstname").InnerText;
                    }
                    // Single quotes are doubled to escape them inside the DASL string literals, so
                    // a name like O'Neil becomes O''Neil. A missing first or last name is compared
                    // as ''.
                    items = syncFolder.Items.Restrict("@SQL=(urn:schemas:contacts:email1 IS NULL) AND (urn:schemas:contacts:givenName = '" + fname.Replace("'", "''") + "') AND (urn:schemas:contacts:sn = '" + lname.Replace("'", "''") + "')");
                }
                // Outlook Items collections are 1-based, so the loop runs from 1 to Count. The
                // first unmapped match wins.
                for (int i = 1; i <= items.Count; i++)
                {
                    string entryID=items[i].EntryID;
                    XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + entryID + "']");
                    if (mapNode == null)
                    {
                        newContact = items[i] as ContactItem;
                        break;
                    }
                }
                if (newContact == null)
                    newContact = syncFolder.Items.Add(ItemType) as ContactItem;
                XMLtoItem(getFieldMap(), newContact.ItemProperties, item);
                // Replaces the whole Categories string rather than adding to it, so any categories
                // the reused contact had are lost.
                newContact.Categories = UrlConstantClass.companyName;
                newContact.Save();
                return newContact.EntryID;

            }
            catch (Exception err)
            {
                AFolders.WriteError("Error in CreateItem", err);
                return "";
            }
        }
        #endregion
        #region Module_IsnotNull
        /// <summary>
        /// A contact counts as syncable only when LastName is neither null nor empty. This is the
        /// same rule ModuleRestrict expresses as a filter.
        /// </summary>
        public override bool ModuleCheck_IsnotNull(dynamic olItem)
        {
            ContactItem contactitem = olItem;
            if (contactitem.LastName == null || contactitem.LastName.Equals(""))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
        #region itemAdd
        protected override void item_ItemAdd(Object Item)
        {
            AFolders.WriteLog("Inside Contacts item_ItemAdd " + ListenFld, false);
            // Nothing is queued when listening is off or addData.isnull() is true.
            if (ListenFld && !addData.isnull())
            {
                try
                {
                    AFolders.WriteLog("Listening", false);
                    ContactItem newContact = Item as ContactItem;
                    if ((ModuleCheck_IsnotNull(newContact) && olitemInSelectedCategories(newContact, SelectedCategories)))
                    {
                        AFolders.WriteLog("Passes", false);
                        XMLDoc xitem = ItemToXML(getFieldMap(), (newContact.ItemProperties));
                        XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + newContact.EntryID + "']");
                        // A newly added contact that is already mapped is handled as a
                        // modification. Its pending delete and modify entries are dropped, and a
                        // fresh modify entry is merged with the mapped entityid attached.
                        if (mapNode != null)
                        {
                            AFolders.WriteLog("Deleting deleteData entry and add item to modifyData", false);
                            deleteData.DeleteNode("//" + ItemName + "[@entryid='" + newContact.EntryID + "']");
                            modifyData.DeleteNode("//" + ItemName + "[@entryid='" + newContact.EntryID + "']");
                            string zcID = mapNode.Attributes["entityid"].Value;
                            xitem.AddAttrib(xitem.GetNode("//" + ItemName), "entityid", zcID);
                            modifyData.MergeXML(xitem);
                        }
                        else
                        {
                            AFolders.WriteLog("add item to addData",false);
                            // Removing any earlier add entry for this entryid first keeps at most
                            // one pending add per contact.
                            addData.DeleteNode("//" + ItemName + "[@entryid='" + newContact.EntryID + "']");
                            addData.MergeXML(xitem);
                        }
                        AutoSyncOL();
                    }
                }
                catch (Exception err)
                {
                   AFolders.WriteError("Error in addItem",err);
                }
            }
        }
        #endregion
        #region itemChange
        protected override void item_ItemChange(Object Item)
        {
            AFolders.WriteLog("Inside Contact item_ItemChange " + ListenFld,false);
            // Only contacts are synced; a distribution list in the folder is passed over.
            if (ListenFld && !modifyData.isnull() && Item is ContactItem)
            {
                ContactItem cnt = Item as ContactItem;
                // xitem is built with the full field map. It is rebuilt with display fields only
                // if the contact turns out to need a delete.
                XMLDoc xitem=ItemToXML(getFieldMap(), (cnt.ItemProperties));
                XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + cnt.EntryID + "']");
                if (mapNode != null)
                {
                    AFolders.WriteLog("add item to modifyData",false);
                    modifyData.DeleteNode("//" + ItemName + "[@entryid='" + cnt.EntryID + "']");
                    deleteData.DeleteNode("//" + ItemName + "[@entryid='" + cnt.EntryID + "']");
                    // A mapped contact that lost its last name or left the selected categories is
                    // queued for deletion instead. The delete entry carries only title, first
                    // name, last name, email and company, plus the entityid.
                    if (!ModuleCheck_IsnotNull(cnt) || !olitemInSelectedCategories(cnt, SelectedCategories))
                    {
                        AFolders.WriteLog("LastName==Null",false);
                        xitem = ItemToXML(getFieldsForDisplay(false), (cnt.ItemProperties));
                        string zcID = mapNode.Attributes["entityid"].Value;
                        xitem.AddAttrib(xitem.GetNode("//" + ItemName), "entityid", zcID);
                        deleteData.MergeXML(xitem);
                    }
                    else
                    {
                        AFolders.WriteLog("LastName!=Null",false);
                        string zcID = mapNode.Attributes["entityid"].Value;
                        xitem.AddAttrib(xitem.GetNode("//" + ItemName), "entityid", zcID);
                        modifyData.MergeXML(xitem);
                    }
                }
                else
                {
                    // An unmapped contact is re-queued as an add only if it still qualifies. If it
                    // no longer qualifies, the stale add entry is simply removed.
                    addData.DeleteNode("//" + ItemName + "[@entryid='" + cnt.EntryID + "']");
                    if ((ModuleCheck_IsnotNull(cnt) && olitemInSelectedCategories(cnt, SelectedCategories)))
                    {
                        AFolders.WriteLog("add item to addData",false);
                        if (Unoltozoho != null)
                            check_forUnchecked(Unoltozoho, xitem);
                        addData.MergeXML(xitem);
                    }
                    
                }
                AutoSyncOL();
            }
        }
        #endregion
        #region Before item move
        protected override void OLHandler_BeforeItemMove(dynamic Item, MAPIFolder MoveTo, ref bool Cancel)
        {

           AFolders.WriteLog("Inside Contacts OLHandler_BeforeItemMove " + ListenFld,false);
            // Any move raises this, whether to another folder or a deletion (MoveTo null). In both
            // cases the contact leaves the sync folder.
            if (ListenFld && Item is ContactItem)
            {
                AFolders.WriteLog("Listening",false);
                ContactItem item = Item as ContactItem;
                AFolders.WriteLog("Item ID:" + item.EntryID + "  Name:" + item.FirstName,false);
                if (MoveTo != null)
                {
                    AFolders.WriteLog("Moveto:" + MoveTo.FolderPath,false);
                }
                else
                {
                    AFolders.WriteLog("Deleted",false);
                }
                // All pending entries for the contact are cleared first. A contact that was never
                // mapped therefore just drops out of the queues, with nothing sent.
                addData.DeleteNode("//" + ItemName + "[@entryid='" + item.EntryID + "']");
                modifyData.DeleteNode("//" + ItemName + "[@entryid='" + item.EntryID + "']");
                deleteData.DeleteNode("//" + ItemName + "[@entryid='" + item.EntryID + "']");
                // Only a mapped contact produces a delete entry, built from the display fields and
                // tagged with its entityid.
                XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + item.EntryID + "']");
                if (mapNode != null)
                {
                    XMLDoc xitem = ItemToXML(getFieldsForDisplay(false), (item.ItemProperties));
                    string zcID = mapNode.Attributes["entityid"].Value;
                    xitem.AddAttrib(xitem.GetNode("//" + ItemName), "entityid", zcID);
                    deleteData.MergeXML(xitem);
                }
                AutoSyncOL();
            }
        }
        #endregion
        #region Search For OLITem
        /// <summary>
        /// Looks in oltozohoAdd for a pending Outlook record that matches the incoming record
        /// ZChild. Returns null if none matches. Email is the key when present; otherwise both
        /// names must match, and every name missing from ZChild must also be missing from the
        /// candidate.
        /// </summary>
        public override XmlNode searchForOLItem(XMLDoc oltozohoAdd, XmlNode ZChild)
        {
            AFolders.WriteLog("Inside searchForOLItem Contacts New 4", false);
            XmlNode anode = null;
            XmlNode zemail = ZChild.SelectSingleNode("emailaddress");
            // An empty emailaddress element counts the same as a missing one, so the name-based
            // branch runs.
            if (zemail != null && !zemail.InnerText.Equals(""))
            {
                anode = oltozohoAdd.GetNode("//" + ItemName + "[emailaddress=" + CalenderHandler.XPathLiteral(zemail.InnerText) + "]");
            }
            else
            {
                XmlNode zlast = ZChild.SelectSingleNode("lastname");
                XmlNode zfirst = ZChild.SelectSingleNode("firstname");
                string xp = ""; ;
                if (zlast != null && !zlast.InnerText.Equals(""))
                {
                    xp = "lastname=" + CalenderHandler.XPathLiteral(zlast.InnerText);
                }
                else
                {
                    xp = "not(lastname)";
                }
                if (zfirst != null && !zfirst.InnerText.Equals(""))
                {
                    xp = xp + " and firstname=" + CalenderHandler.XPathLiteral(zfirst.InnerText);
                }
                else
                {
                    xp = xp + " and not(firstname)";
                }
                // Name matching is limited to records without an email. For example, lastname
                // Smith and no firstname gives lastname=<literal> and not(firstname) and
                // not(emailaddress). A candidate that has an email is never treated as the same
                // person by name alone.
                xp = xp + " and not(emailaddress)";
                anode = oltozohoAdd.GetNode("//" + ItemName + "[" + xp + "]");
            }
            return anode;
        }
        #endregion
        #region getFullIdentity
        /// <summary>
        /// Joins title, first name and last name with single spaces, skipping missing nodes: Mr,
        /// John, Smith gives "Mr John Smith". If lastname is missing, the result keeps a trailing
        /// space.
        /// </summary>
        public override string GetFullIdentity(XmlNode Item)
        {
            string FI = "";
            XmlNode node = Item.SelectSingleNode("title");
            if (node != null)
            {
                FI = FI + node.InnerText + " ";
            }
            node = Item.SelectSingleNode("firstname");
            if (node != null)
            {
                FI = FI + node.InnerText + " ";
            }
            node = Item.SelectSingleNode("lastname");
            if (node != null)
            {
                FI = FI + node.InnerText;
            }
            return FI;
        }
        #endregion
        #region OverrideModuleRestric
        /// <summary>
        /// Starts with " and " so it can only be appended after another Restrict condition. It
        /// filters out contacts whose LastName is empty.
        /// </summary>
        protected override string ModuleRestrict()
        {
            return " and Not([LastName] = " + '"' + '"' + ")";
        }
        #endregion
        #region getFieldsForDisplay
        /// <summary>
        /// The key is the XML element name, and the Field holds the Outlook property. The XML
        /// delete entries use the false form, with separate title and name fields. The true form
        /// uses a single FullIdentity column backed by FullName.
        /// </summary>
        public override OrderedDictionary getFieldsForDisplay(bool ForInfoForm = false)
        {
            OrderedDictionary fl = new OrderedDictionary();
            if (!ForInfoForm)
            {
                fl.Add("title", new Field("Title"));
                fl.Add("firstname", new Field("FirstName"));
                fl.Add("lastname", new Field("LastName"));
            }
            else
            {
                // The third argument has the same position that getFields fills from the field
                // limits.
                fl.Add("FullIdentity", new Field("FullName", Resources.ContactsField_fullname, 100));
            }
            fl.Add("emailaddress", new Field("Email1Address", Resources.ContactsField_emailaddress));
            fl.Add("accountname", new Field("CompanyName", Resources.ContactsField_accountname, 200));
            return fl;
        }
        #endregion
        #region getFields
        public override OrderedDictionary getFields()
        {
            try
            {
                // The stored setting is a sequence of OutlookProperty=xmlname; pairs. An empty
                // value means nothing has been saved yet.
                string fieldSetting = zohoconf.GetValue("//" + XmlFieldsNodeName);

                if (fieldSetting == "")
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Title=title;");
                    sb.Append("FirstName=firstname;");
                    sb.Append("LastName=lastname;");
                    sb.Append("Birthday=birthdate;");
                    sb.Append("Email1Address=emailaddress;");
                    sb.Append("JobTitle=jobtitle;");
                    sb.Append("Department=department;");
                    sb.Append("CompanyName=accountname;");
                    sb.Append("BusinessTelephoneNumber=officephone;");
                    sb.Append("HomeTelephoneNumber=homephone;");
                    sb.Append("OtherTelephoneNumber=otherphone;");
                    sb.Append("MobileTelephoneNumber=mobile;");
                    sb.Append("BusinessFaxNumber=fax;");
                    sb.Append("AssistantName=asstname;"); 
                    sb.Append("AssistantTelephoneNumber=asstphone;");
                    sb.Append("ManagerName=reportsto;");
                    sb.Append("BusinessAddressStreet=mailingstreet;");
                    sb.Append("BusinessAddressCity=mailingcity;");
                    sb.Append("BusinessAddressState=mailingstate;");
                    sb.Append("BusinessAddressPostalCode=mailingzip;");
                    sb.Append("BusinessAddressCountry=mailingcountry;");
                    sb.Append("OtherAddressStreet=otherstreet;");
                    sb.Append("OtherAddressCity=othercity;");
                    sb.Append("OtherAddressState=otherstate;");
                    sb.Append("OtherAddressPostalCode=otherzip;");
                    sb.Append("OtherAddressCountry=othercountry;");
                    sb.Append("Body=description;");
                    fieldSetting = sb.ToString();
                    // Stores the default so that later calls read it back instead of rebuilding
                    // it.
                    zohoconf.AddChild("", XmlFieldsNodeName, fieldSetting);
                }
                OrderedDictionary cfMap = new OrderedDictionary();

                Hashtable cfLabels = getFieldLabel();
               
                Hashtable cfLimits = getFieldLimits();
                
                // Splitting on both separators gives a flat array of alternating Outlook property
                // and XML name. The trailing ';' adds one empty last element. The default string
                // of 27 pairs gives 55 elements.
                string[] keyvalue = fieldSetting.Split('=', ';');
               
                // Stopping at Length-1 steps over whole pairs and ignores the trailing empty
                // element. In the default case i runs 0, 2, …, 52, and i+1 never goes past 53.
                for (int i = 0; i < keyvalue.Length - 1; i += 2)
                {
                    string l = keyvalue[i]; if (cfLabels[keyvalue[i]] != null) { l = (String)cfLabels[keyvalue[i]]; }//key = value, value = key used by evdeza
                   
                    // Limits are looked up by the XML name, not by the Outlook name that labels
                    // use. If there is no entry, ml stays 0.
                    int ml = 0; if (cfLimits[keyvalue[i + 1]] != null) { ml = (int)cfLimits[keyvalue[i + 1]]; }
                    // If the same XML name appears twice, OrderedDictionary.Add throws. The catch
                    // then logs the error and the whole method returns null.
                    cfMap.Add(keyvalue[i + 1], new Field(keyvalue[i], l, ml));
                }
               
                return cfMap;
            }
            catch (Exception err)
            {
                AFolders.WriteError("Error in getFields", err);
                return null;
            }
        }
        #endregion
    }
}
