/*
 * Keeps track of which Outlook folder this handler uses and whether auto-add is on, storing both
 * in the zohoconf XML config. PickFolder lets the user browse for a folder and puts its path in
 * FolderTextBox only when its item type matches DefaultFolder's. setFolder then turns that path
 * into an EntryID, saves it and switches listening through changingFolderListening. getFolder
 * reloads the saved EntryID, clears it when the folder is missing or of the wrong type, and
 * switches listening the same way. addNodesinUncheckFiles makes sure a tracking file has its
 * added, modified and deleted nodes.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace AlbeVik
{
    partial class OLHandler
    {
        public bool AutoAddStatus
        {
            get
            {
                // Any value other than exactly "YES" or "NO", including a missing node, falls to
                // the else branch, which writes "YES" and returns true, so auto-add defaults to
                // on.
                string autoAdd = zohoconf.GetValue("//" + XmlAutoAddNodeName);
                if (autoAdd == "YES")
                    return true;
                else if (autoAdd == "NO")
                    return false;
                else
                {
                    zohoconf.AddChild("", XmlAutoAddNodeName, "YES", true);
                    return true;
                }
            }
            set
            {
                // Because value is a bool, one of the two branches always runs, so the stored text
                // is only ever "YES" or "NO".
                if (value == true)
                    zohoconf.AddChild("", XmlAutoAddNodeName, "YES", true);
                else if (value == false)
                    zohoconf.AddChild("", XmlAutoAddNodeName, "NO", true);

            }
        }


        public void PickFolder()
        {

            try
            {

                // The result is null when the dialog is cancelled or the cast fails, which skips
                // both branches below without any message.
                Outlook.MAPIFolder resourceFolder = nameSapaceObj.PickFolder() as Outlook.MAPIFolder;

                // A folder is accepted only if its default item type equals DefaultFolder's, so a
                // mail folder is rejected where the default folder holds contacts.
                if ((resourceFolder != null) && resourceFolder.DefaultItemType == DefaultFolder.DefaultItemType)
                {
                    this.FolderTextBox.Text = resourceFolder.FolderPath;
                    AFolders.WriteLog("Folderpath: " + resourceFolder.FolderPath);
                    AFolders.WriteLog("DefaultItemType: " + resourceFolder.DefaultItemType);
                    AFolders.WriteLog("DefaultFolder.DefaultItemType: " + DefaultFolder.DefaultItemType);

                }
                else
                {
                    if (resourceFolder != null)
                    {
                        // Substring(2) drops the first two characters of the enum name, so
                        // "olContactItem" is shown as "ContactItem".
                        AFolders.ShowInfoBox("Please select a " + DefaultFolder.DefaultItemType.ToString().Substring(2));
                        AFolders.WriteLog("Folder Type didnt match");
                    }

                }

            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in PickFolder", ex);
            }
        }

        public bool getFolder()
        {
            string tempFolderID;

            try
            {
                AFolders.WriteLog("Inside getFolder : " + DefaultFolder.DefaultItemType.ToString());
                tempFolderID = zohoconf.GetValue("//" + this.XmlFolderNodeName);

                // An empty stored ID means no folder is saved, so only a non-empty ID is checked.
                if (tempFolderID != "")
                {
                    try
                    {
                        // If the saved folder has another item type, or the lookup throws because
                        // it no longer exists, the saved ID is cleared so later loads start with
                        // no folder.
                        if (nameSapaceObj.GetFolderFromID(tempFolderID).DefaultItemType != DefaultFolder.DefaultItemType)
                        {
                            tempFolderID = "";
                            zohoconf.AddChild("", XmlFolderNodeName, tempFolderID);
                            AFolders.WriteLog("Selected a wrong Folder.");
                        }
                    }
                    catch (Exception)
                    {

                        tempFolderID = "";
                        zohoconf.AddChild("", XmlFolderNodeName, tempFolderID);
                        AFolders.WriteLog("Couldn't find the folder");
                    }
                }

                if (tempFolderID != "")
                {
                    // The folder is looked up again here, and changingFolderListening gets null
                    // when no valid ID remains.
                    this.changingFolderListening(nameSapaceObj.GetFolderFromID(tempFolderID));
                }
                else
                {
                    this.changingFolderListening(null);
                }

                // syncFolder is read after changingFolderListening, so the log shows the folder
                // now in use.
                if (syncFolder != null)
                    AFolders.WriteLog("FolderID:" + tempFolderID + " (" + syncFolder.Name + ")");
                else
                    AFolders.WriteLog("FolderID:" + tempFolderID + " (none)");

                return true;
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in getFolder", ex);
                return false;
            }

        }

        /// <summary>
        /// Returns 1 when the folder path in use changed, 2 when it stayed the same, and 3 when an
        /// unexpected error occurred.
        /// </summary>
        public int setFolder()
        {
            string newFolderID, oldFolderPath;
            string cpath;
            int result;

            try
            {
                AFolders.WriteLog("Inside SetFolder:" + DefaultFolder.DefaultItemType.ToString());
                newFolderID = "";
                oldFolderPath = "";

                if (syncFolder != null)
                    oldFolderPath = syncFolder.FolderPath;


                cpath = string.Empty;

                if (FolderTextBox.Text != "")
                {
                    // The path is turned into the folder's EntryID, and that ID is what gets
                    // saved.
                    newFolderID = GetFolderFromPath(FolderTextBox.Text).EntryID;
                }
                // An empty text box clears the saved folder.
                zohoconf.AddChild("", XmlFolderNodeName, newFolderID);
                // If the lookup or the syncFolder access throws, the handler stops listening to
                // any folder and cpath stays empty.
                try
                {
                    changingFolderListening(nameSapaceObj.GetFolderFromID(newFolderID));
                    AFolders.WriteLog("FolderID:" + newFolderID + " (" + syncFolder.Name + ")");
                    cpath = syncFolder.FolderPath;
                }
                catch (Exception)
                {
                    this.changingFolderListening(null);
                    AFolders.WriteLog("FolderID:" + newFolderID + " (none)");
                    cpath = "";
                }


                // Paths are compared: moving from no folder (old path empty) to a chosen folder
                // gives 1, and clearing a choice that was already empty gives 2.
                if (!oldFolderPath.Equals(cpath))
                {
                    result = 1;
                }
                else
                {
                    result = 2;
                }

            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in setFolder", ex);
                result = 3;
            }
            return result;
        }

        /// <summary>
        /// Each node is added only when missing, so repeated calls still leave one of each.
        /// </summary>
        public void addNodesinUncheckFiles(XMLDoc file)
        {

            if (file.GetNode("//added") == null)
                file.AddChild("", "added", "");
            if (file.GetNode("//modified") == null)
                file.AddChild("", "modified", "");
            if (file.GetNode("//deleted") == null)
                file.AddChild("", "deleted", "");
        }




    }
}
