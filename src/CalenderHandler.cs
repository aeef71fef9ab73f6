/*
 * Keeps Outlook calendar appointments in step with XML records of the event module. The
 * constructor binds the default calendar folder and sets the config node names and item type. The
 * add, change and move handlers put each appointment into addData, modifyData or deleteData, keyed
 * by EntryID. Which queue it goes to depends on whether mapolzoho already has a node for that
 * EntryID, and each handler then calls AutoSyncOL. In the other direction, CreateItem writes an
 * incoming XML event into Outlook and reuses an unmapped appointment with the same subject, start
 * and end when one exists. getFields turns the configured field mapping string into Field entries
 * and stores a default mapping when none is configured.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Globalization;

namespace AlbeVik
{
    class CalenderHandler : OLHandler
    {
        /// <summary>
        /// The calendar folder, node names, module and item type are all assigned before
        /// getCategoriesInOL and getFolder are called. The mapping document is saved to file only
        /// when one was passed in.
        /// </summary>
        public CalenderHandler(XMLDoc ZC, XMLDoc Mapolzoho)
            : base(ZC)
        {
            DefaultFolder = nameSapaceObj.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
            mapolzoho = Mapolzoho;

            XmlFolderNodeName = "clndrfldr";
            XmlAutoAddNodeName = "addappointment";
            XmlFieldsNodeName = "CalendarFields1";
            XmlCategoryNodeName = "CalendarCategory";

            XmlSynOrgData = "clndrSynOrgData";
            ModuleName = Constants.eventModule;
            ItemName = "eventitem";
            // This message class is what CreateItem passes to Items.Add when no reusable
            // appointment is found.
            ItemType = "IPM.Appointment";

            getCategoriesInOL();
            getFolder();

            if (mapolzoho != null)
            {
                mapolzoho.Savefile();
            }
        }

        /// <summary>
        /// Rewrites startdate and duedate in place, using DateWithTimeDF with the invariant
        /// culture. Missing or empty date nodes are left untouched. An allday value that is not
        /// true or false makes Boolean.Parse throw.
        /// </summary>
        public static void ConvertGMTtoLocalTime(XmlNode eventItem)
        {
            XmlNode allday = eventItem.SelectSingleNode("allday");
            Boolean isAllDay = false;
            if (allday != null)
            {
                isAllDay = Boolean.Parse(allday.InnerText);
            }

            XmlNode dateNode = eventItem.SelectSingleNode("startdate");
            if (dateNode != null && !dateNode.InnerText.Equals(""))
            {
                DateTime evtStart = DateTime.Parse(dateNode.InnerText);
                if (!isAllDay)
                {
                    // The parsed value is treated as UTC. ConvertTimeFromUtc throws if the parsed
                    // DateTime has Kind Local, for example when the text carries an offset.
                    evtStart = TimeZoneInfo.ConvertTimeFromUtc(evtStart, TimeZoneInfo.Local);
                }
                dateNode.InnerText = evtStart.ToString(DateWithTimeDF, CultureInfo.InvariantCulture);
            }

            dateNode = eventItem.SelectSingleNode("duedate");
            if (dateNode != null && !dateNode.InnerText.Equals(""))
            {
                DateTime evtEnd = DateTime.Parse(dateNode.InnerText);
                if (!isAllDay)
                {
                    evtEnd = TimeZoneInfo.ConvertTimeFromUtc(evtEnd, TimeZoneInfo.Local);
                }
                else
                {
                    // All-day events skip time zone conversion, and their end moves forward one
                    // minute. For example, an end of 23:59 becomes 00:00 of the following day.
                    evtEnd = evtEnd.AddMinutes(1.0);
                }
                dateNode.InnerText = evtEnd.ToString(DateWithTimeDF, CultureInfo.InvariantCulture);
            }

        }

        protected override string CreateItem(System.Xml.XmlNode item)
        {
            try
            {
                AFolders.WriteLog("Inside CreateItem New 1",false);

                // Restrict compares dates as text in the user's locale. The filter dates are
                // therefore formatted with the current culture's short date and short time
                // patterns. For en-US that gives a pattern like M/d/yyyy h:mm tt, so seconds are
                // not part of the match.
                OlDateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                OlDateFormat = OlDateFormat + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

                Outlook.AppointmentItem olItem = null;

                XmlNode subject = item.SelectSingleNode("subject"),
                         endate = item.SelectSingleNode("duedate"),
                         startDate = item.SelectSingleNode("startdate");

                string strFilter = "";

                if (subject != null && !subject.InnerText.Equals(""))
                {
                    // Any embedded quote character in the subject is doubled, so the subject stays
                    // a single literal inside the Restrict filter.
                    strFilter = "[Subject] = " + (char)doubleQuotes + subject.InnerText.Replace("\"", "\"\"") + (char)doubleQuotes;
                }
                else
                {
                    // With no subject the filter asks for an empty Subject, as it does for the dates.
                    strFilter = "[Subject] = " + (char)doubleQuotes + (char)doubleQuotes;
                }

                if (endate != null && !endate.InnerText.Equals(""))
                {
                    strFilter = strFilter + " and [End] = " + (char)doubleQuotes + DateTime.Parse(endate.InnerText).ToString(OlDateFormat) + (char)doubleQuotes;
                }
                else
                {

                    strFilter = strFilter + " and [End] = " + (char)doubleQuotes + (char)doubleQuotes;
                }

                if (startDate != null && !startDate.InnerText.Equals(""))
                {
                    strFilter = strFilter + " and [Start] = " + (char)doubleQuotes + DateTime.Parse(startDate.InnerText).ToString(OlDateFormat) + (char)doubleQuotes;
                }
                else
                {

                    strFilter = strFilter + " and [Start] = " + (char)doubleQuotes + (char)doubleQuotes;

                }

                // Only items in syncFolder are searched. The three conditions must all match for
                // an item to be returned.
                Outlook.Items searchRes = syncFolder.Items.Restrict(strFilter);

                // Outlook collections are 1-based. The loop takes the first match whose EntryID
                // has no node in mapolzoho, so an appointment already linked to another record is
                // never overwritten.
                for (int i = 1; i <= searchRes.Count; i++)
                {

                    string sEntryId = searchRes[i].EntryID;

                    XmlNode nodeAppnt = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + sEntryId + "']");

                    if (nodeAppnt == null)
                    {
                        olItem = searchRes[i] as Outlook.AppointmentItem;
                        break;
                    }
                }

                // A new appointment is created when nothing matched or when every match was
                // already mapped.
                if (olItem == null)
                {
                    olItem = syncFolder.Items.Add(ItemType) as Outlook.AppointmentItem;
                }

                XMLtoItem(getFieldMap(), olItem.ItemProperties, item);

                // This assignment replaces every existing category on the item, including on a
                // reused appointment, with the single company name value.
                olItem.Categories = UrlConstantClass.companyName;
                olItem.Save();
                AFolders.WriteLog("Event saved EntryID:" + olItem.EntryID,false);
                // The EntryID is only read after Save. On any exception the error is logged and an
                // empty string is returned instead, so callers must treat an empty string as
                // failure.
                return olItem.EntryID;
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error", ex);
            }
            return "";
        }
        /// <summary>
        /// Only appointments with a non-empty subject pass this check. Recurring appointments fail
        /// it, as do those whose response status is not-responded or declined. The cast throws for
        /// any other item type.
        /// </summary>
        public override bool ModuleCheck_IsnotNull(object olItem)
        {
            Outlook.AppointmentItem item = (Outlook.AppointmentItem)olItem;
            if (item.Subject == null || item.Subject.Equals("") || item.IsRecurring || item.ResponseStatus == Outlook.OlResponseStatus.olResponseNotResponded || item.ResponseStatus == Outlook.OlResponseStatus.olResponseDeclined)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs only while ListenFld is true and addData is not null. Appointments that fail the
        /// module check or fall outside SelectedCategories are ignored.
        /// </summary>
        protected override void item_ItemAdd(Object Item)
        {
            AFolders.WriteLog("Inside Events item_ItemAdd "+ListenFld,false);
            if (this.ListenFld && !addData.isnull())
            {
                AFolders.WriteLog("Listening New", false);
                {
                    Outlook.AppointmentItem olAppointment = Item as Outlook.AppointmentItem;
                    if (!ModuleCheck_IsnotNull(olAppointment) || !olitemInSelectedCategories(olAppointment, SelectedCategories))
                    {
                        return;
                    }
                    XMLDoc olAppointmentXml = ItemToXML(getFieldMap(), olAppointment.ItemProperties);
                    XmlNode item = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                    // An added item that is already mapped is queued as a modification. Clearing
                    // deleteData first cancels any deletion queued for the same EntryID by
                    // OLHandler_BeforeItemMove.
                    if (item != null)
                    {
                        AFolders.WriteLog("Deleting deleteData entry and add item to modifyData", false);
                        deleteData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                        modifyData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                        // The mapped node must carry an entityid attribute, otherwise reading
                        // Value throws. The id is copied onto the new XML so the queued change
                        // points at the linked record.
                        string eid = item.Attributes["entityid"].Value;
                        olAppointmentXml.AddAttrib(olAppointmentXml.GetNode("//" + ItemName), "entityid", eid);
                        modifyData.MergeXML(olAppointmentXml);
                    }
                    else
                    {
                        AFolders.WriteLog("add item to addData", false);
                        // Any earlier pending add for this EntryID is removed before merging, so
                        // the queue holds one entry per appointment.
                        addData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                        addData.MergeXML(olAppointmentXml);
                    }
                    AutoSyncOL();
                }
            }
        }


        /// <summary>
        /// Runs only while ListenFld is true and modifyData is not null. Both pending modify and
        /// delete entries are cleared before the item is requeued, so the latest state wins.
        /// </summary>
        protected override void item_ItemChange(Object Item)
        {
            AFolders.WriteLog("Inside Event item_ItemChange"+ListenFld,false);

            if (this.ListenFld && !modifyData.isnull())
            {
                AFolders.WriteLog("Listening",false);
                {
                    Outlook.AppointmentItem olAppointment = Item as Outlook.AppointmentItem;
                    AFolders.WriteLog("item.Cat::" + olAppointment.Categories, false);
                    AFolders.WriteLog("item.time::" + olAppointment.LastModificationTime.ToString(evdezaDateFormat), false);
                    XMLDoc olAppointmentXml = ItemToXML(getFieldMap(), olAppointment.ItemProperties);
                    XmlNode item = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                    if (item != null)
                    {
                        AFolders.WriteLog("add item to modifyData", false);

                        modifyData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                        deleteData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                        // A mapped appointment that now fails the checks is queued for deletion.
                        // That happens, for example, when it becomes declined or recurring, or
                        // leaves the selected categories. The deletion entry carries only the
                        // subject, start and end display fields plus its entityid.
                        if (!ModuleCheck_IsnotNull(olAppointment) || !olitemInSelectedCategories(olAppointment, SelectedCategories))
                        {
                            olAppointmentXml = ItemToXML(getFieldsForDisplay(), olAppointment.ItemProperties);
                            string eid = item.Attributes["entityid"].Value;
                            olAppointmentXml.AddAttrib(olAppointmentXml.GetNode("//" + ItemName), "entityid", eid);
                            deleteData.MergeXML(olAppointmentXml);
                        }
                        else
                        {
                            string eid = item.Attributes["entityid"].Value;
                            olAppointmentXml.AddAttrib(olAppointmentXml.GetNode("//" + ItemName), "entityid", eid);
                            modifyData.MergeXML(olAppointmentXml);
                        }
                    }
                    else
                    {
                        // For an unmapped appointment, the pending add is dropped first. It is
                        // requeued only if the appointment still passes both checks, so one that
                        // stops qualifying simply disappears from addData.
                        addData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                        if (ModuleCheck_IsnotNull(olAppointment) && olitemInSelectedCategories(olAppointment, SelectedCategories))
                        {
                            AFolders.WriteLog("add item to addData", false);
                            // Unoltozoho is optional. When it is present, check_forUnchecked runs
                            // against the new XML before the XML is merged into addData.
                            if(Unoltozoho != null)
                            {
                                check_forUnchecked(Unoltozoho, olAppointmentXml);
                            }
                            addData.MergeXML(olAppointmentXml);
                        }
                    }
                    AutoSyncOL();
                }
            }
        }


        /// <summary>
        /// Fires for moves and for deletions, where MoveTo is null. All three queues are cleared
        /// for this EntryID. A deletion is then queued only when the appointment is mapped, so an
        /// unmapped one just loses its pending add. Cancel is never set, so the move always goes
        /// ahead.
        /// </summary>
        protected override void OLHandler_BeforeItemMove(Object Item, Outlook.MAPIFolder MoveTo, ref bool Cancel)
        {
            AFolders.WriteLog("Inside Events OLHandler_BeforeItemMove "+ListenFld, false);
            if (this.ListenFld)
            {
                AFolders.WriteLog("Listening",false);
                {
                    Outlook.AppointmentItem olAppointment = Item as Outlook.AppointmentItem;
                    if (MoveTo != null)
                    {
                        AFolders.WriteLog("Moveto:" + MoveTo.FolderPath, false);
                    }
                    else
                    {
                        AFolders.WriteLog("Deleted",false);
                    }

                    addData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                    modifyData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                    deleteData.DeleteNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                    XmlNode item = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + olAppointment.EntryID + "']");
                    if (item != null)
                    {
                        XMLDoc olAppointmentXml = ItemToXML(getFieldsForDisplay(), olAppointment.ItemProperties);
                        string eid = item.Attributes["entityid"].Value;
                        olAppointmentXml.AddAttrib(olAppointmentXml.GetNode("//" + ItemName), "entityid", eid);
                        deleteData.MergeXML(olAppointmentXml);

                    }
                    AutoSyncOL();
                }
            }
        }

        /// <summary>
        /// XPath 1.0 literals have no escape character. Single quotes are used when the value has
        /// none, and double quotes when it has no double quote. A value with both is split into
        /// concat, so O'Brien "x" becomes concat('O',"'",'Brien "x"').
        /// </summary>
        internal static string XPathLiteral(string value)
        {
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Finds a queued XML item with the same subject, duedate and startdate text. Each field
        /// that is absent or empty on ZChild instead requires that element to be missing from the
        /// candidate.
        /// </summary>
        public override XmlNode searchForOLItem(XMLDoc oltozohoAdd, XmlNode ZChild)
        {
            AFolders.WriteLog("Inside searchForOLItem Event New", false);
            XmlNode o = null;
            XmlNode eventsubject = ZChild.SelectSingleNode("subject");
            XmlNode eventenddate = ZChild.SelectSingleNode("duedate");
            XmlNode eventstartdate = ZChild.SelectSingleNode("startdate");
            string predicate = "";
            if (eventsubject != null && !eventsubject.InnerText.Equals(""))
            {
                predicate = "subject=" + XPathLiteral(eventsubject.InnerText);
            }
            else
            {
                predicate = "not(subject)";
            }
            if (eventenddate != null && !eventenddate.InnerText.Equals(""))
            {
                // The dates are compared as exact strings, so both sides must use the same text
                // format for a match.
                predicate = predicate + " and duedate='" + eventenddate.InnerText + "'";
            }
            else
            {
                predicate += " and not(duedate)";
            }
            if (eventstartdate != null && !eventstartdate.InnerText.Equals(""))
            {
                predicate = predicate + " and startdate='" + eventstartdate.InnerText + "'";
            }
            else
            {
                predicate += " and not(startdate)";
            }
            o = oltozohoAdd.GetNode("//" + ItemName + "[" + predicate + "]");
            return o;
        }
        /// <summary>
        /// Returns the subject followed by a single space, or an empty string when there is no
        /// subject node.
        /// </summary>
        public override string GetFullIdentity(XmlNode Item)
        {
            string name = "";
            XmlNode subject = Item.SelectSingleNode("subject");
            if (subject != null)
            {
                name += subject.InnerText + " ";
            }
            return name;
        }

        /// <summary>
        /// Display fields are fixed to subject (limit 255), start and end. These are the fields
        /// used when building deletion entries.
        /// </summary>
        public override OrderedDictionary getFieldsForDisplay(bool ForInfoForm=false)
        {
            OrderedDictionary ret = new OrderedDictionary();
            ret.Add("subject", new Field("Subject", AlbeVik.Properties.Resources.TasksField_subject, 255));
            ret.Add("startdate", new Field("Start", AlbeVik.Properties.Resources.EventsField_startdate));
            ret.Add("duedate", new Field("End", AlbeVik.Properties.Resources.EventsField_duedate));
            return ret;
        }

        /// <summary>
        /// The mapping string holds Outlook=xml pairs separated by semicolons. When the config
        /// value is empty, the default seven pairs are written back to the config and then parsed
        /// like any stored value.
        /// </summary>
        public override OrderedDictionary getFields()
        {
            try
            {
                string fieldSetting = OLHandler.zohoconf.GetValue("//" + XmlFieldsNodeName);

                if (fieldSetting == "")
                {
                     StringBuilder sbstr = new StringBuilder();

                    sbstr.Append("Subject=subject;");
                    sbstr.Append("Start=startdate;");
                    sbstr.Append("End=duedate;");
                    sbstr.Append("Location=location;");
                    sbstr.Append("Body=description;");
                    sbstr.Append("AllDayEvent=allday;");
                    sbstr.Append("Recipients=recipients");
                    fieldSetting = sbstr.ToString();
                    OLHandler.zohoconf.AddChild("", XmlFieldsNodeName, fieldSetting, true);
                }

                OrderedDictionary fldInfo = new OrderedDictionary();

                Hashtable fldLab = this.getFieldLabel();
                Hashtable fldMax = this.getFieldLimits();

                // Splitting on both separators gives alternating names. For example,
                // Subject=subject;Start=startdate yields Subject, subject, Start, startdate, which
                // produces the keys subject and startdate.
                String[] Olflds = fieldSetting.Split(new char[] { '=', ';' });
                // Stepping by two, with Length minus one as the bound, skips any trailing unpaired
                // token.
                for (int i = 0; i < Olflds.Length - 1; i += 2)
                {
                    
                    // The label is looked up by the Outlook name and falls back to that name. The
                    // length limit is looked up by the XML name and defaults to 0.
                    string lbl = Olflds[i];
                    if (fldLab[Olflds[i]] != null)
                    {
                        if (Olflds[i] != null)
                        {
                            lbl = (string)fldLab[Olflds[i]];
                        }
                    }

                    int len = 0;
                    if (fldMax[Olflds[i + 1]] != null)
                    {
                        len = (int)fldMax[Olflds[i + 1]];
                    }

                    // The result is keyed by the XML name. A duplicate XML name makes Add throw,
                    // and the catch then logs the error and returns null.
                    fldInfo.Add(Olflds[i + 1], new Field(Olflds[i], lbl, len));
                }
                return (fldInfo);
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error", ex);
                return null;
            }
        }
    }
}
