/*
 * Provides a static progress tracker that drives one SyncProForm window, and a wrapper around
 * XmlDocument for loading, building, editing, merging and saving XML. ProgressHandler keeps the
 * form and its scale in shared static fields. StartProgressHandler must run first,
 * startFunctionProgress moves the bar to the start of a 100-unit segment, and FunctionProgress
 * adds an offset within that segment. XMLDoc holds a document, its root element and a file path,
 * and CreateRLoadXMLDoc or LoadXmlFromString must be called before members that dereference the
 * document. Many of its methods log failures through AFolders.WriteError and return null, false, 0
 * or "" instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Web;
using System.Xml;

namespace AlbeVik
{
    class ProgressHandler
    {
        /// <summary>
        /// Number of 100-unit segments; the bar's maximum is Parts * 100, so 18 parts give 1800.
        /// </summary>
        static int Parts = 0;
        /// <summary>
        /// Offset within the current segment, shown in the label as a whole percent.
        /// </summary>
        static double FunProgress = 0;
        /// <summary>
        /// Bar value at the start of the current segment.
        /// </summary>
        static int completedProgress = 0;
        static AlbeVik.Forms.SyncProForm progressbar = null;
        /// <summary>
        /// Base label text, kept so FunctionProgress can append a fresh percent each time without
        /// repeating the old one.
        /// </summary>
        static String InfoLabel = "";

        /// <summary>
        /// The steps of a sync, in the order of its 18-part progress bar.
        /// </summary>
        public enum Functions
        {
            getAdd = 1, getModify = 2, getDelete = 4
        }

        /// <summary>
        /// Shows the form non-modally; it stays responsive only because the progress methods call
        /// DoEvents.
        /// </summary>
        public static void StartProgressHandler(int parts, String Title, bool Cancel_Enable = true)
        {
            Parts = parts;
            progressbar = new Forms.SyncProForm();
            progressbar.Initialize(Parts * 100, Title, Cancel_Enable);
            progressbar.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            progressbar.Show();
        }
        /// <summary>
        /// Returns false while no form is open; once cancel is flagged, each call closes the form
        /// and returns true.
        /// </summary>
        public static Boolean isProgressCancelled()
        {
            if (progressbar != null && progressbar.CancelledFlag == true)
            {
                progressbar.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the bar and pumps messages so the full bar is drawn before closing; clearing the
        /// reference makes later progress calls do nothing.
        /// </summary>
        public static void CloseProgressHandler()
        {
            if (progressbar != null)
            {
                progressbar.setValue(Parts * 100);
                System.Windows.Forms.Application.DoEvents();
                progressbar.CancelledFlag = true;
                progressbar.Close();
                progressbar = null;
            }
        }

        /// <summary>
        /// Level is 1-based: level 3 sets the base to 200 and resets the offset to 0. Nothing
        /// happens when no form is open.
        /// </summary>
        public static void startFunctionProgress(int level, String Label)
        {
            if (progressbar != null)
            {
                completedProgress = (level - 1) * 100;
                progressbar.setValue(completedProgress);
                progressbar.InfoLabel.Text = Label;
                InfoLabel = Label;
                System.Windows.Forms.Application.DoEvents();
                FunProgress = 0;
            }
        }
        /// <summary>
        /// Setting 45.7 during level 3 puts the bar at 245 and the label at "Label(45%)", since
        /// both casts truncate. Values set while no form is open are discarded, so the getter
        /// returns the last stored one.
        /// </summary>
        public static double FunctionProgress
        {
            get { return FunProgress; }
            set
            {
                if (progressbar != null)
                {
                    FunProgress = value;
                    progressbar.setValue((int)(completedProgress + FunProgress));
                    progressbar.InfoLabel.Text = InfoLabel + "(" + ((int)FunProgress).ToString() + "%)";
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }
    }

    public class XMLDoc
    {
        private System.Xml.XmlDocument xmlDocObj;
        private System.Xml.XmlDeclaration xmlDecObj;
        private System.Xml.XmlElement XmlRoot;
        /// <summary>
        /// Path used by Savefile; it changes only when a non-empty FileName is passed.
        /// </summary>
        private String fileName;

        public XMLDoc() { }
        /// <summary>
        /// Returns 1 when an existing file was loaded, 2 when a new document with rootElement was
        /// built, and 0 otherwise. For example, a missing file with rootElement "Items" returns 2,
        /// and Savefile later writes it to that path.
        /// </summary>
        public int CreateRLoadXMLDoc(String rootElement = "", String FileName = "")
        {
            try
            {
                if (FileName != "")
                {
                    fileName = FileName;
                }
                if (FileName != "" && System.IO.File.Exists(FileName))
                {
                    //open and load the xml file already exists on the path.
                    xmlDocObj = new System.Xml.XmlDocument();
                    // A null resolver stops external DTDs and entities from being fetched during
                    // Load.
                    xmlDocObj.XmlResolver = null;
                    xmlDocObj.Load(FileName);
                    XmlRoot = xmlDocObj.DocumentElement;
                    return 1;
                }
            }
            catch (Exception e)
            {
                AFolders.WriteError("Error", e);
                // A file that can't be parsed is deleted; one that can't be read is kept. Control
                // then falls through, so a fresh document is built if rootElement is given.
                if (e is System.Xml.XmlException && System.IO.File.Exists(FileName))
                { System.IO.File.Delete(FileName); }
                xmlDocObj = null;
            }
            if (rootElement != "")
            {
                //or create a document and assign it to object xmlDocObj.
                xmlDocObj = new System.Xml.XmlDocument();
                xmlDecObj = xmlDocObj.CreateXmlDeclaration("1.0", "utf-8", null);
                XmlRoot = xmlDocObj.CreateElement(rootElement);
                // With no root yet, the declaration is simply appended, so it comes before the
                // root appended next.
                xmlDocObj.InsertBefore(xmlDecObj, xmlDocObj.DocumentElement);
                xmlDocObj.AppendChild(XmlRoot);
                return 2;
            }
            return 0;
        }
        /// <summary>
        /// Keeps each char that XmlConvert.IsXmlChar accepts, in order, and drops the rest, such as
        /// U+0001. A null input throws on xml.Length.
        /// </summary>
        public static String SanitizeXmlString(String xml)
        {
            StringBuilder buffer = new StringBuilder(xml.Length);
            foreach(char c in xml) {
                if (System.Xml.XmlConvert.IsXmlChar(c)) {
                    if (c.Equals('à')) {
                        AFolders.WriteLog(c + " is a valid char", false);
                    }
                    buffer.Append(c);
                }
            }
            return buffer.ToString();
        }
        public Boolean LoadXmlFromString(String xmlString)
        {
            try
            {
                // Stripping invalid chars first keeps them from making LoadXml fail.
                xmlString = SanitizeXmlString(xmlString);
                xmlDocObj = new System.Xml.XmlDocument();
                xmlDocObj.XmlResolver = null;
                xmlDocObj.LoadXml(xmlString);

                XmlRoot = xmlDocObj.DocumentElement;
                return true;
            }
            catch (Exception e)
            {
                AFolders.WriteError("Error", e);
                // Here xmlDocObj is the new empty document, not the earlier one, and XmlRoot keeps
                // its previous value.
                return false;
            }
        }

        /// <summary>
        /// The parent is the node matched by the ParentNode XPath if it matches, else PNode, else
        /// the root. Returns the appended element, or null after logging an error.
        /// </summary>
        public XmlNode AddChild(String ParentNode = "", String sNodeName = "", String sValue = "", Boolean CDATA = false, Boolean Override = true, XmlNode PNode = null)
        {
            try
            {
                System.Xml.XmlElement newNode = xmlDocObj.CreateElement(sNodeName);

                // An empty sValue leaves the element with no content, whether or not CDATA is set.
                if (sValue != "" && !CDATA)
                {
                    newNode.InnerText = sValue;
                }
                else if (sValue != "")
                {
                    if (CDATA)
                    {
                        System.Xml.XmlCDataSection cdata = xmlDocObj.CreateCDataSection(sValue);
                        newNode.AppendChild(cdata);
                    }
                }

                if (ParentNode != "" && xmlDocObj.SelectSingleNode(ParentNode) != null)
                {
                    PNode = xmlDocObj.SelectSingleNode(ParentNode);
                }
                if (PNode == null)
                {
                    PNode = xmlDocObj.DocumentElement;
                }
                if (Override == true)
                {
                    // sNodeName is used as an XPath relative to the parent, and only its first
                    // match is removed, so repeated calls keep a single such child.
                    DeleteNode(sNodeName, PNode);
                }
                return PNode.AppendChild(newNode);

            }
            catch (Exception e)
            {
                AFolders.WriteError("Exception in AddChild", e);
                return null;
            }
        }

        /// <summary>
        /// An existing attribute is removed and a new one appended, so it moves to the end of the
        /// attribute list.
        /// </summary>
        public void AddAttrib(XmlNode xmlParentNode, String sNodeName, String sValue)
        {
            try
            {
                System.Xml.XmlAttribute xmlAttributes = xmlParentNode.Attributes[sNodeName];

                if (xmlAttributes != null)
                {
                    xmlParentNode.Attributes.Remove(xmlAttributes);
                }
                xmlAttributes = xmlDocObj.CreateAttribute(sNodeName);
                xmlAttributes.Value = sValue;
                xmlParentNode.Attributes.Append(xmlAttributes);
            }
            catch (Exception e)
            {
                AFolders.WriteError("Exception in AddAttrib", e);
            }
        }
        public System.Boolean RemoveXML(XMLDoc RemovingXML)
        {
            try
            {
                System.Xml.XmlNodeList xnList = RemovingXML.xmlDocObj.DocumentElement.ChildNodes;
                for (int i = 0; i < xnList.Count; i++ )
                {
                    // Each child is matched by its name and the value of its first attribute. The
                    // value is placed inside single quotes, so a value that contains a quote
                    // breaks the XPath. A node with no attributes throws, and the remaining nodes
                    // are then not processed; a node with no match is passed over.
                    XmlNode xn = XmlRoot.SelectSingleNode("//" + xnList[i].Name + "[@" + xnList[i].Attributes[0].Name + "='" + xnList[i].Attributes[0].Value + "']");
                    // Only the first match is removed for each child, and since the path starts
                    // with "//" it may be anywhere in the document.
                    if (xn != null) xn.ParentNode.RemoveChild(xn);
                }
                return true;
            }
            catch (Exception e)
            {
                AFolders.WriteError("Exception in RemoveXML", e);
                return false;
            }
        }
        /// <summary>
        /// Appends deep copies of each top-level child of AppendXML under this root, with no
        /// duplicate check. If one node fails, the ones already appended stay.
        /// </summary>
        public System.Boolean MergeXML(XMLDoc AppendXML)
        {
            try
            {
                System.Xml.XmlNodeList xnList1 = AppendXML.xmlDocObj.DocumentElement.ChildNodes;
                for (int i = 0; xnList1 != null && i < xnList1.Count; i++)
                {
                    MergeNode(xnList1[i]);
                }
                return true;
            }
            catch (Exception e)
            {
                AFolders.WriteError("Exception in MergeXML", e);
                return false;
            }
        }

        public System.Xml.XmlNode MergeNode(System.Xml.XmlNode node)
        {
            // ImportNode is needed because the node belongs to another XmlDocument and can't be
            // appended directly.
            System.Xml.XmlNode importedNode = xmlDocObj.ImportNode(node, true);
            xmlDocObj.DocumentElement.AppendChild(importedNode);
            return importedNode;
        }
        
        //properties
        public System.Xml.XmlDocument XmlDocObj
        {
            get { return xmlDocObj; }
        }
        public Boolean isnull()
        {
            if (xmlDocObj == null)
            { return true; }
            return false;
        }
        //functions
        public void Savefile()
        {
            if (xmlDocObj != null)
            { xmlDocObj.Save(fileName); }
        }
        /// <summary>
        /// Counts every child node of the root, including text and comment nodes.
        /// </summary>
        public int Count()
        {
            if (xmlDocObj != null && xmlDocObj.DocumentElement!=null && xmlDocObj.DocumentElement.ChildNodes != null)
            {
                return xmlDocObj.DocumentElement.ChildNodes.Count;
            }
            return 0;
        }
        /// <summary>
        /// Returns "" both when the node is missing and when its text is empty.
        /// </summary>
        public String GetValue(String NodePath) {
            if (xmlDocObj != null && xmlDocObj.SelectSingleNode(NodePath) != null)
            {
                return xmlDocObj.SelectSingleNode(NodePath).InnerText;
            }
            return "";
        }
        public XmlNode GetNode(String NodePath) {
            if (xmlDocObj != null)
            {
                return xmlDocObj.SelectSingleNode(NodePath);
            }
            return null;
        }
        /// <summary>
        /// The path is evaluated from XmlRoot, while GetNode and GetValue evaluate from the
        /// document. So "Item" matches root children here but would need "Root/Item" in GetNode.
        /// </summary>
        public XmlNodeList GetNodeList(String NodePath)
        {
            if (xmlDocObj != null)
            {
                return XmlRoot.SelectNodes(NodePath);
            }
            return null;
        }

        /// <summary>
        /// NodePath is relative to ParentNode, which defaults to the root; this throws if no
        /// document is loaded.
        /// </summary>
        public void DeleteNode(String NodePath, XmlNode ParentNode = null) {
            if (ParentNode == null) { ParentNode = xmlDocObj.DocumentElement; }
            XmlNode node = ParentNode.SelectSingleNode(NodePath);

            if (node != null)
            { 
                node.ParentNode.RemoveChild(node); 
            }
        }
        /// <summary>
        /// Parses the string in its own document without sanitizing it; a parse error or a missing
        /// node both yield "".
        /// </summary>
        static public String getSingleElementValue(String xmlString, String NodePath) {
            String fValue = "";
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlString);
                if (xmlDoc.SelectSingleNode(NodePath) != null){
                    fValue = xmlDoc.SelectSingleNode(NodePath).InnerText;
                }
            }
            catch (Exception e)
            {
                AFolders.WriteError("Exception in getSingleElementValue", e);
            }
            return fValue;
        }
    }
}
