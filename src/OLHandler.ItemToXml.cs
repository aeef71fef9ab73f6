/*
 * Turns selected properties of an Outlook item into child elements of a new XML document, and also
 * resolves backslash-separated folder paths into Outlook folders. ItemToXML takes an ordered map
 * from output element name to Field. It looks up each Field's OLField in the item's property
 * collection and formats the value by its runtime type: dates use culture-invariant format
 * strings, recipient lists become joined address text, and anything else becomes trimmed,
 * optionally truncated text. Elements are added in the dictionary's iteration order.
 * CheckForItemExsit is virtual and answers false unless a derived class overrides it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Collections.Specialized;
using System.Collections;
using System.Xml;


namespace AlbeVik
{
    partial class OLHandler
    {
        //Full OL Items http://msdn.microsoft.com/en-us/library/ff861569(v=office.14).aspx#Y693
        //To check our support for Tasks items http://msdn.microsoft.com/en-us/library/office/microsoft.office.interop.outlook.taskitem_properties.aspx

        /// <summary> 
        /// Resolves a folder path within the current namespace.
        /// </summary> 
        /// <param name="folderPath">String that contains the path.</param> 
        /// <returns>MAPIFolder object.</returns> 
        private Outlook.MAPIFolder GetFolderFromPath(string folderPath)
        {
            Outlook.MAPIFolder returnFolder = null;
            const char PATHSEPERATOR = '\\';

            try
            {
                // A leading double backslash is stripped, so "\\Mailbox\Inbox\Sub" splits into
                // Mailbox, Inbox and Sub, and the first name is looked up among the namespace's
                // top-level folders.
                if (folderPath.StartsWith(@"\\"))
                {
                    folderPath = folderPath.Remove(0, 2);
                }

                String[] folders = folderPath.Split(PATHSEPERATOR);

                returnFolder = nameSapaceObj.Folders[folders[0]] as Outlook.Folder;

                if (returnFolder != null)
                {
                    // Each remaining segment descends one level; a null subfolder ends the search
                    // with null, and any exception is also turned into null by the catch.
                    for (int folderIndex = 1; folderIndex <= folders.GetUpperBound(0); folderIndex++)
                    {
                        Outlook.Folders SubFolder = returnFolder.Folders;
                        returnFolder = SubFolder[folders[folderIndex]];
                        if (returnFolder == null)
                        {
                            return null;
                        }
                    }
                }
                return returnFolder;
            }
            catch { return null; }
        }

        public virtual Boolean CheckForItemExsit(string EntryID)
        {
            return false;//Default return false for all Items without this function.
        }

        public XMLDoc ItemToXML(OrderedDictionary attributes, Outlook.ItemProperties properties)
        {
            XMLDoc myXMLDoc = new XMLDoc();
            myXMLDoc.CreateRLoadXMLDoc("Item");

            // The root holds one element named ItemName, whose entryid attribute carries the
            // item's EntryID.
            XmlNode Item = myXMLDoc.AddChild("", ItemName);
            myXMLDoc.AddAttrib(Item, "entryid", properties["EntryID"].Value); 

            foreach (DictionaryEntry attribCur in attributes)
            {
                Field vField = (Field)attribCur.Value;
                Outlook.ItemProperty OLProp = properties[vField.OLField];

                // When the property lookup gives null, the field is skipped and no element is
                // written.
                if (OLProp != null)
                {
                    if (OLProp.Value is DateTime)
                    {
                        // Dates whose year formats as 4501 are treated as invalid and emit no
                        // element.
                        if ((OLProp.Value.ToString("yyyy")).Equals("4501")) continue; //Check if Date is valid.. This means that its invalid Date

                        // Appointment items use DateWithTimeDF and all other items use GeneralDF,
                        // both formatted with the invariant culture.
                        if (properties.Parent is Outlook.AppointmentItem)
                        {
                            DateTime temp = OLProp.Value;
                            myXMLDoc.AddChild("//" + ItemName, (string)attribCur.Key, temp.ToString(DateWithTimeDF, System.Globalization.CultureInfo.InvariantCulture), true);//DateWithTimeDF 
                        }
                        else myXMLDoc.AddChild("//" + ItemName, (string)attribCur.Key, OLProp.Value.ToString(GeneralDF, System.Globalization.CultureInfo.InvariantCulture), true);
                    }
                    else if (OLProp.Value is Outlook.Recipients)
                    {
                        // The three builders returned for the recipients are trimmed, concatenated
                        // in order and sanitized; an empty result is written as "None", so a
                        // recipients element is always present.
                        StringBuilder[] AddrTemp = getRecipientsEmailAddress(OLProp.Value);
                        String MailTemp = AddrTemp[0].ToString().Trim();
                        MailTemp += AddrTemp[1].ToString().Trim();
                        MailTemp += AddrTemp[2].ToString().Trim();
                        MailTemp = XMLDoc.SanitizeXmlString(MailTemp);
                        if (!MailTemp.Equals(""))
                        {
                            myXMLDoc.AddChild("//" + ItemName, (string)attribCur.Key, MailTemp, true);
                        }
                        else myXMLDoc.AddChild("//" + ItemName, (string)attribCur.Key, "None", true);
                    }
                    else
                    {
                        // Blank text values emit no element. With a FieldLimit of 10, a
                        // 25-character value is cut to its first 10 characters before sanitizing,
                        // while a limit of 0 or less keeps the full length.
                        if (!OLProp.Value.ToString().Trim().Equals(""))
                        {
                            string field = OLProp.Value.ToString().Trim();
                            if (vField.FieldLimit > 0 && field.Length > vField.FieldLimit)
                            {
                                field = field.Substring(0, vField.FieldLimit);
                            }
                            field = XMLDoc.SanitizeXmlString(field);
                            myXMLDoc.AddChild("//" + ItemName, (string)attribCur.Key, field, true);
                        }
                    }
                }
            }
            return myXMLDoc;
        }
    }
}
