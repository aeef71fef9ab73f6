/*
 * Maps data between XML documents and Outlook item properties for the handler. XMLtoItem walks an
 * ordered map of XPath keys to Field values and writes each matched node's text into the named
 * Outlook property, converting it by the type of that property's current value. getFieldLimits and
 * getFieldLabel each build a fresh lookup table, one of integer limits and one of localized
 * labels. DeletedItemsDetails resolves semicolon-separated entity ids through the mapping document
 * to Outlook entry ids, then either serializes each item still in the sync folder or purges its
 * mapping and deleted-data entries. getFields and getFieldsForDisplay are virtual and return null
 * in this class.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
namespace AlbeVik
{
    partial class OLHandler
    {
        //Converts Evdeza XML document to corresponding outlook format
        public void XMLtoItem(OrderedDictionary attribute, ItemProperties properties, XmlNode item)
        {
            XmlNode localnode;
            Field tempField;
            ItemProperty tempItemProperty;
            foreach (DictionaryEntry e in attribute)
            {
                try
                {
                    // Each key is an XPath evaluated relative to item; when nothing matches,
                    // SelectSingleNode yields null, and the else branch below treats that like
                    // empty text.
                    localnode = item.SelectSingleNode((string)e.Key);
                    // A value that is not a Field throws here; the outer catch logs it and the
                    // loop moves on to the next entry.
                    tempField = (Field)e.Value;
                    // A null property means the Outlook item has no property with that name, so
                    // the entry is skipped without touching anything.
                    tempItemProperty = properties[tempField.OLField];
                    if (tempItemProperty == null)
                        continue;
                    if ((localnode != null) && (localnode.InnerText != ""))
                    {
                        // The conversion is chosen from the runtime type of the property's
                        // existing value, not from anything in the XML.
                        if ((tempItemProperty.Value is DateTime))
                        {
                            try
                            {
                                // Invariant culture keeps parsing independent of the machine's
                                // regional settings; unparseable text is swallowed, so the
                                // property keeps its previous value.
                                tempItemProperty.Value = DateTime.Parse(localnode.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch (System.Exception)
                            { }
                        }
                        else
                        {
                            // Non-numeric or non-boolean text throws from Convert; the outer catch
                            // logs it and leaves the property unchanged.
                            if ((tempItemProperty.Value is Int32))
                                tempItemProperty.Value = Convert.ToInt32(localnode.InnerText);
                            else if ((tempItemProperty.Value is bool))
                                tempItemProperty.Value = Convert.ToBoolean(localnode.InnerText);
                            else if (tempItemProperty.Value is Recipients)
                            {
                                Recipients objrecepients = tempItemProperty.Value;
                                // Split keeps a trailing empty segment, so "a;b;" becomes three
                                // elements: "a", "b" and "".
                                string[] newAddress = localnode.InnerText.Split(';');
                                // The loop has no increment because the Recipients collection is
                                // 1-based and shifts down after each removal; with Count 3, index
                                // 1 is removed three times and then 1 <= 0 ends the loop.
                                for (int count = 1; count <= objrecepients.Count; )
                                {
                                    objrecepients.Remove(count);

                                }
                                // Stopping at Length - 1 skips the last segment; for "a;b;" only
                                // "a" and "b" are added, while for "a;b" only "a" is added.
                                for (int count = 0; count < newAddress.Length - 1; count++)
                                {
                                    Recipient objrecipient;
                                    objrecipient = objrecepients.Add(newAddress[count]);
                                    // Every recipient written from XML is marked as a required
                                    // attendee.
                                    objrecipient.Type = Convert.ToInt32(OlMeetingRecipientType.olRequired);
                                }
                                // Split always returns at least one element, so this effectively
                                // only checks the status, turning a non-meeting item into a
                                // meeting once recipients are set.
                                if ((newAddress.Length > 0) && (properties["MeetingStatus"].Value == (int)OlMeetingStatus.olNonMeeting))
                                    properties["MeetingStatus"].Value = OlMeetingStatus.olMeeting;

                            }
                            else
                                tempItemProperty.Value = localnode.InnerText;
                        }
                    }
                    else
                    {
                        // For a missing or empty node, DateTime properties are reset to the fixed
                        // value below and strings are cleared; int, bool and recipient properties
                        // keep their current values.
                        if ((tempItemProperty.Value is DateTime))
                            tempItemProperty.Value =(new DateTime(4501,1,1));
                        else if ((tempItemProperty.Value is String))
                            tempItemProperty.Value = String.Empty;

                    }
                }
                catch (System.Exception ex)
                {
                    // Failures are logged per entry so that one bad field does not stop the
                    // remaining fields from being applied.
                    AFolders.WriteError("Error in XMLtoItem", ex);
                }
            }
        }
        
        /// <summary>
        /// The returned map is what XMLtoItem and ItemToXML iterate; callers get null unless an
        /// override supplies one.
        /// </summary>
        public virtual OrderedDictionary getFields()
        {
            return null;
        }
        public virtual OrderedDictionary getFieldsForDisplay(bool ForInfoForm = false)
        {
            return null;
        }
        
        /// <summary>
        /// Keys are lowercase field names and values are integer limits; Add throws on a duplicate
        /// key, and the catch would then return whatever entries were added before it.
        /// </summary>
        public Hashtable getFieldLimits()
        {
            Hashtable fieldLimits = new Hashtable();
            try
            {
                fieldLimits.Add("firstname", 40);
                fieldLimits.Add("lastname", 80);
                fieldLimits.Add("jobtitle", 100);
                fieldLimits.Add("accountname", 200);
                fieldLimits.Add("department", 50);
                fieldLimits.Add("officephone", 50);
                fieldLimits.Add("homephone", 30);
                fieldLimits.Add("otherphone", 30);
                fieldLimits.Add("fax", 30);
                fieldLimits.Add("mobile", 30);
                fieldLimits.Add("asstname", 50);
                fieldLimits.Add("asstphone", 30);
                fieldLimits.Add("reportsto", 50);
                fieldLimits.Add("mailingstreet", 250);
                fieldLimits.Add("mailingcity", 30);
                fieldLimits.Add("mailingstate", 30);
                fieldLimits.Add("mailingzip", 30);
                fieldLimits.Add("mailingcountry", 30);
                fieldLimits.Add("otherstreet", 250);
                fieldLimits.Add("othercity", 30);
                fieldLimits.Add("otherstate", 30);
                fieldLimits.Add("otherzip", 30);
                fieldLimits.Add("othercountry", 30);
                fieldLimits.Add("description", 32000);
                fieldLimits.Add("subject", 255);
                fieldLimits.Add("location", 255);
            }
            catch (System.Exception ex)
            {
                AFolders.WriteError("Error in getFieldLimits", ex);
            }
            return fieldLimits;
        }
        /// <summary>
        /// Keys are Outlook property names and values are localized resource strings; contact, task
        /// and event labels all share one table, so each key must be unique across all three
        /// groups.
        /// </summary>
        public Hashtable getFieldLabel()
        {
            Hashtable allField = new Hashtable();
            try
            {
                allField.Add("Title", Properties.Resources.ContactsField_title);
                allField.Add("Birthday", Properties.Resources.ContactsField_birthdate);
                allField.Add("Email1Address", Properties.Resources.ContactsField_emailaddress);
                allField.Add("FirstName", Properties.Resources.ContactsField_firstname);
                allField.Add("LastName", Properties.Resources.ContactsField_lastname);
                allField.Add("JobTitle", Properties.Resources.ContactsField_jobtitle);
                allField.Add("CompanyName", Properties.Resources.ContactsField_accountname);
                allField.Add("Department", Properties.Resources.ContactsField_department);
                allField.Add("BusinessTelephoneNumber", Properties.Resources.ContactsField_officephone);
                allField.Add("HomeTelephoneNumber", Properties.Resources.ContactsField_homephone);
                allField.Add("OtherTelephoneNumber", Properties.Resources.ContactsField_otherphone);
                allField.Add("BusinessFaxNumber", Properties.Resources.ContactsField_fax);
                allField.Add("MobileTelephoneNumber", Properties.Resources.ContactsField_mobile);
                allField.Add("AssistantName", Properties.Resources.ContactsField_asstname);
                allField.Add("AssistantTelephoneNumber", Properties.Resources.ContactsField_asstphone);
                allField.Add("ManagerName", Properties.Resources.ContactsField_reportsto);
                allField.Add("BusinessAddressStreet", Properties.Resources.ContactsField_mailingstreet);
                allField.Add("BusinessAddressCity", Properties.Resources.ContactsField_mailingcity);
                allField.Add("BusinessAddressState", Properties.Resources.ContactsField_mailingstate);
                allField.Add("BusinessAddressPostalCode", Properties.Resources.ContactsField_mailingzip);
                allField.Add("BusinessAddressCountry", Properties.Resources.ContactsField_mailingcountry);
                allField.Add("OtherAddressStreet", Properties.Resources.ContactsField_otherstreet);
                allField.Add("OtherAddressCity", Properties.Resources.ContactsField_othercity);
                allField.Add("OtherAddressState", Properties.Resources.ContactsField_otherstate);
                allField.Add("OtherAddressPostalCode", Properties.Resources.ContactsField_otherzip);
                allField.Add("OtherAddressCountry", Properties.Resources.ContactsField_othercountry);
                allField.Add("Body", Properties.Resources.ContactsField_description);

                allField.Add("Subject", Properties.Resources.TasksField_subject);
                allField.Add("DueDate", Properties.Resources.TasksField_duedate);
                allField.Add("Status", Properties.Resources.TasksField_status);
                allField.Add("Importance", Properties.Resources.TasksField_priority);

                allField.Add("Start", Properties.Resources.EventsField_startdate);
                allField.Add("End", Properties.Resources.EventsField_duedate);
                allField.Add("Location", Properties.Resources.EventsField_location);
                allField.Add("AllDayEvent", Properties.Resources.EventsField_allday);
            }
            catch (System.Exception ex)
            {
                AFolders.WriteError("Error in getFieldLabel", ex);
            }
            return allField;
        }

        /// <summary>
        /// DeletedIds is expected to be semicolon-separated with a trailing ';', because the loop
        /// below ignores the last segment.
        /// </summary>
        public XMLDoc DeletedItemsDetails(string DeletedIds)
        {
            AFolders.WriteLog("Inside DeletedItemsDetails DeletedIds:" + DeletedIds,false);
            XMLDoc result = new XMLDoc();
            // The root element name is derived from the module name, for example "deleted" plus
            // its lowercase form.
            result.CreateRLoadXMLDoc("deleted" + ModuleName.ToLower(), "");
            string[] entityIds;
            entityIds = DeletedIds.Split(';');
            ProgressHandler.startFunctionProgress(5, Properties.Resources.Progress1_05);
            double progress = 100.0D / entityIds.Length;
            for (int count = 0; count < entityIds.Length - 1; count++)
            {
                // Cancellation returns null rather than a partial document, so callers must check
                // for null.
                if (ProgressHandler.isProgressCancelled())
                    return null;
                try
                {
                    AFolders.WriteLog("EntitytID:" + entityIds[count],false);
                    // If no mapping node has this entityid, mapNode is null and the OuterXml
                    // access throws; the catch logs it and the loop continues.
                    XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entityid='" + entityIds[count] + "']");
                    AFolders.WriteLog("mapNode:"+mapNode.OuterXml,false);
                    string EntryID = mapNode.Attributes["entryid"].Value;
                    // dynamic lets Parent.FolderPath and ItemProperties resolve at runtime
                    // whatever Outlook item type is returned.
                    dynamic olItem = GetItemFromID(EntryID);
                    // Verify the item exists and is located in the folder used for synchronization
                    if ((olItem != null) && syncFolder.FolderPath.Equals(olItem.Parent.FolderPath))
                    {
                        // The item's current properties are serialized with the display field set,
                        // and the entity id is attached so the result can be matched back to the
                        // requested id.
                        XMLDoc subResult = ItemToXML(getFieldsForDisplay(), olItem.ItemProperties);
                        subResult.AddAttrib(subResult.GetNode("//" + ItemName), "entityid", entityIds[count]);
                        result.MergeXML(subResult);
                    }
                    else
                    {
                        // Reaching this branch means the item is gone or was moved out of the
                        // synchronized folder.
                        AFolders.WriteLog("already deleted "+deleteData.GetNode("//" + ItemName + "[@entryid='" + EntryID + "']"),false);
                        // If the item no longer exists in the synchronized folder, delete entry from Sync Data
                        deleteData.DeleteNode("//" + ItemName + "[@entryid='" + EntryID + "']", null);
                        // The deleted-data entry is removed by entry id first, because EntryID was
                        // read from mapNode before the mapping node itself is detached here.
                        mapolzoho.XmlDocObj.DocumentElement.RemoveChild(mapNode);
                    }
                }
                catch (System.Exception ex)
                {
                    AFolders.WriteError("Error in DeleteItemDetails", ex);
                }
                // Progress advances even when an entry failed, so the bar keeps moving through
                // errors.
                ProgressHandler.FunctionProgress += progress;
            }
            // Forcing 100 covers the share of the skipped trailing segment that the per-entry
            // steps never add.
            ProgressHandler.FunctionProgress = 100.0;

            AFolders.WriteLog("EvdezaDeletedItem ",false);
            return result;
        }
    }
}
