/*
 * Reads and writes one module's sync settings in a shared configuration document, and collects the
 * Outlook items changed since the last sync. Saved time marks (olLST, FCT) come from a per-module
 * time node through GetTime and are parsed into DateTime values, with fallbacks when missing.
 * AddData uses those two marks to choose changed items and sorts them into the add or modify
 * document, depending on whether the item already has a mapping. The category list is read from
 * Outlook by getCategoriesInOL and shown in the settings grid by LoadSettingForm. SaveSettingForm
 * writes the grid back through setSelectedCategories, which resets the pending data files and time
 * marks when the selection changes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Collections.Generic;
using System.Xml;
using System.Linq;


namespace AlbeVik
{
    partial class OLHandler
    {
        /// <summary>
        /// Start of the Outlook change window; if the saved olLST is empty or can't be parsed, the
        /// window starts MaxSyncTime days before now.
        /// </summary>
        protected DateTime OLLST
        {
            get
            {
                try { return DateTime.Parse(GetTime("olLST", evdezaDateFormat)); }
                catch (Exception) { AFolders.WriteLog("OLLST Catch"); return DateTime.Now.Subtract(TimeSpan.FromDays(MaxSyncTime)); }
            }
        }
        /// <summary>
        /// Same fallback as OLLST, but read from the evdezaLST entry and without logging on
        /// failure.
        /// </summary>
        public DateTime EvdezaLST
        {
            get
            {
                try
                {
                    String gettime = GetTime("evdezaLST", evdezaDateFormat);
                    AFolders.WriteLog("EvdezaLST:" + gettime);
                    return DateTime.Parse(gettime);
                }
                catch (Exception) { return DateTime.Now.Subtract(TimeSpan.FromDays(MaxSyncTime)); }
            }
        }
        /// <summary>
        /// End of the change window; when FCT is missing or unparsable it falls back to the current
        /// time, so the window then reaches up to now.
        /// </summary>
        protected DateTime FCTime
        {
            get
            {
                try { return DateTime.Parse(GetTime("FCT", evdezaDateFormat)); }
                catch (Exception) { AFolders.WriteLog("FCTime Catch"); return DateTime.Now; }
            }
        }
        /// <summary>
        /// Whole-day count from the MaxSyncTime setting; a missing or non-integer value is replaced
        /// by 90 and saved to the file before it is returned.
        /// </summary>
        public static double MaxSyncTime
        {
            get
            {
                String MSTime = zohoconf.GetValue("//MaxSyncTime");
                double fromDays = 0;
                try { fromDays = int.Parse(MSTime); }
                catch (Exception)
                {
                    zohoconf.AddChild("", "MaxSyncTime", "90", false, true);
                    zohoconf.Savefile();
                    fromDays = 90;
                }
                // Zero means no limit: the count becomes the days from DateTime.MinValue to now
                // minus one, so Now minus this lands just after MinValue instead of overflowing
                // below it.
                if (fromDays == 0)
                    fromDays = System.DateTime.Now.Subtract(DateTime.MinValue).TotalDays - 1;
                return fromDays;
            }
        }

        /// <summary>
        /// Base hook that accepts every item; module subclasses can override it.
        /// </summary>
        public virtual Boolean ModuleCheck_IsnotNull(Object olItem) { return true; }

        /// <summary>
        /// Each read queries Outlook again and refills addData and modifyData, then saves both; it
        /// returns null when the user cancels and otherwise returns addData, with modifyData
        /// available through ModifyData.
        /// </summary>
        public XMLDoc AddData
        {
            get
            {
                // The filter dates use the user's current short date and time pattern, which
                // Items.Restrict parses in that culture.
                OlDateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                string filter = "";
                DateTime olLST = this.OLLST;
                DateTime FCT = this.FCTime;
                AFolders.WriteLog("olLST:" + olLST.ToString(OlDateFormat));
                AFolders.WriteLog("FCT:" + FCT.ToString(OlDateFormat));
                String selectedcat = this.SelectedCategories;
                ProgressHandler.startFunctionProgress(6, Properties.Resources.Progress1_06);
                // When olLST is not before FCT the window is empty, so nothing is queried or saved
                // and addData is returned unchanged.
                if (olLST < FCT)
                {
                    filter = "[LastModificationTime] > '" + olLST.ToString(OlDateFormat);
                    // Keeps items modified strictly between olLST and FCT, plus any extra clause
                    // the module appends through ModuleRestrict.
                    filter = filter + "' and [LastModificationTime] < " + (char)doubleQuotes + FCT.ToString(OlDateFormat) + (char)doubleQuotes;
                    filter += ModuleRestrict();
                    AFolders.WriteLog("In floder:" + this.syncFolder.Items.Count);
                    Outlook.Items OlChanges = this.syncFolder.Items.Restrict(filter);
                    AFolders.WriteLog("Filter:" + filter);
                    AFolders.WriteLog("In Filter:" + OlChanges.Count.ToString());
                    double progressUpdate = 0;
                    if (OlChanges.Count > 0)
                    {
                        // Each counted item adds an equal share, e.g. 4 matches give 25 each;
                        // items outside the categories add nothing, so the bar may stop short of
                        // 100 until it is forced there below.
                        progressUpdate = 100.0 / OlChanges.Count;
                    }
                    // Outlook collections are 1-based, so j runs from 1 to Count inclusive.
                    for (int j = 1; j <= OlChanges.Count; j++)
                    {
                        if (ProgressHandler.isProgressCancelled())
                        {
                            // Cancelling returns before saveXMLdataFile, so entries merged so far
                            // in this pass are not written to disk.
                            return null;
                        }
                        String entryID = OlChanges[j].EntryID;
                        // Items outside the selected categories are skipped and do not
                        // advance progress.
                        if (olitemInSelectedCategories(OlChanges[j], selectedcat))
                        {
                            // if item inside the evdeza file
                            XmlNode mapedzohonode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + entryID + "']");
                            // An item with no entryid mapping in mapolzoho is new on the remote
                            // side and goes to addData.
                            if (mapedzohonode == null)// can't find item inside the evdeza file
                            {
                                XMLDoc xmlLiveData = ItemToXML(getFieldMap(), OlChanges[j].ItemProperties);
                                // Any earlier node with this entryid is removed first, so repeated
                                // syncs replace the entry instead of adding a duplicate.
                                addData.DeleteNode("//" + ItemName + "[@entryid='" + entryID + "']", null);
                                addData.MergeXML(xmlLiveData);
                            }
                            else if (mapedzohonode != null)// item inside the evdeza file
                            {
                                // A mapped item goes to modifyData and carries the mapped
                                // entityid, which ties the change to the existing remote record.
                                XMLDoc xmlLiveData = ItemToXML(getFieldMap(), OlChanges[j].ItemProperties);
                                string zohoid = mapedzohonode.Attributes["entityid"].Value;
                                xmlLiveData.AddAttrib(xmlLiveData.GetNode("//" + ItemName), "entityid", zohoid);
                                modifyData.DeleteNode("//" + ItemName + "[@entryid='" + entryID + "']", null);
                                modifyData.MergeXML(xmlLiveData);
                            }
                            ProgressHandler.FunctionProgress += progressUpdate;
                        }
                    }
                    // Saved only after the whole loop runs without cancellation.
                    saveXMLdataFile();
                }
                ProgressHandler.FunctionProgress = 100;
                return addData;
            }
        }
        /// <summary>
        /// Base module adds no extra filter clause; an override must return text that starts with
        /// its own joining operator, since it is appended straight after the date clauses.
        /// </summary>
        protected virtual String ModuleRestrict() { return ""; }

        public XMLDoc ModifyData { get { return modifyData; } }

        public XMLDoc DeleteData { get { return deleteData; } }

        protected virtual void item_ItemAdd(object Item) { }

        protected virtual void item_ItemChange(object Item) { }

        protected virtual void OLHandler_BeforeItemMove(object Item, Outlook.MAPIFolder MoveTo, ref bool Cancel) { }

        /// <summary>
        /// Reads a child of the module's Time node and re-formats it with the given format; an
        /// empty string is returned when the node, the child or the date is missing or unparsable,
        /// which makes the callers' DateTime.Parse fail and use their fallbacks.
        /// </summary>
        public String GetTime(string Name, String format)
        {
            try
            {
                XmlNode time = zohoconf.GetNode("//" + ModuleName + "Time");
                String TimeInFile = time.SelectSingleNode(Name).InnerText;
                AFolders.WriteLog("(Time in file)" + Name + " : " + TimeInFile);
                DateTime dtparsed = DateTime.Parse(TimeInFile);
                AFolders.WriteLog(dtparsed.ToString(format));
                return DateTime.Parse(TimeInFile).ToString(format);
            }
            catch (Exception)
            {
                AFolders.WriteLog("(Inside Catch)");
                return "";
            }
        }
        /// <summary>
        /// Must run before LoadSettingForm and SaveSettingForm, which use these controls; view
        /// needs at least two buttons, the first for all items and the second for own items.
        /// </summary>
        public void setSettingTabControls(TextBox TB, DataGridView DGV, CheckBox CB, CheckBox SA, RadioButton[] view)
        {
            this.FolderTextBox = TB;
            this.CategorieDGV = DGV;
            this.AutoAddCheckBox = CB;
            this.SelectAll = SA;
            if (view != null)
            {
                this.allItems = view[0];
                this.myItems = view[1];
            }
        }
        public virtual void setSettingTabControls(TextBox TB, CheckBox AddCB, CheckBox LeadCB, CheckBox ContactCB, ComboBox CreateCB, CheckBox createnewcheckbox) { }
        /// <summary>
        /// Without a sync folder the auto-add option is both disabled and switched off in the
        /// settings.
        /// </summary>
        public virtual void LoadSettingForm()
        {
            if (this.syncFolder != null)
            {
                this.FolderTextBox.Text = this.syncFolder.FolderPath;
                this.AutoAddCheckBox.Enabled = true;
            }
            else
            {
                this.AutoAddStatus = false;
                this.AutoAddCheckBox.Enabled = false;
            }
            // getSelectedCategories also refreshes categorieList, so the grid below shows the
            // current Outlook categories.
            this.AutoAddCheckBox.Checked = this.AutoAddStatus;
            String selected = this.getSelectedCategories();
            if (categorieList != null)
            {

                CategorieDGV.RowCount = categorieList.Count;
                for (int i = 0; i < categorieList.Count; i++)
                {
                    CategorieDGV.Rows[i].Cells[1].Value = categorieList[i];
                    // A category is checked when it is a whole entry of the selected string.
                    CategorieDGV.Rows[i].Cells[0].Value = (";" + selected).Contains(";" + categorieList[i] + ";");
                    // The company category is always ticked and can't be unticked in the grid.
                    if (categorieList[i].Equals(UrlConstantClass.companyName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        CategorieDGV.Rows[i].Cells[0].Value = true;
                        CategorieDGV.Rows[i].Cells[0].ReadOnly = true;
                    }
                }
            }
            //Syncing data from evdeza to outlook
            allItems.Checked = SynOrgData;
            // The two radio buttons mirror a single stored flag, so exactly one of them is
            // checked.
            myItems.Checked = !SynOrgData;

        }
        /// <summary>
        /// The folder is set first because its result decides whether a category change also resets
        /// the data files in setSelectedCategories; one Savefile at the end writes all changes.
        /// </summary>
        public virtual void SaveSettingForm()
        {
            int FldChangedRst = setFolder();
            this.AutoAddStatus = AutoAddCheckBox.Checked;

            setSelectedCategories(FldChangedRst);

            //Syncing data from evdeza to outlook
            this.SynOrgData = allItems.Checked;

            zohoconf.Savefile();
        }
        /// <summary>
        /// If no row is ticked, the first row is ticked; after LoadSettingForm that row is None, so
        /// the saved selection is never empty.
        /// </summary>
        public void checkCategoriesGrid()
        {
            if (CategorieDGV != null)
            {
                for (int i = 0; i < this.CategorieDGV.RowCount; i++)
                    if ((Boolean)CategorieDGV.Rows[i].Cells[0].Value == true)
                        return;
                this.CategorieDGV.Rows[0].Cells[0].Value = true;
                this.CategorieDGV.Rows[0].Selected = true;
            }
        }
        /// <summary>
        /// Applies the Select All box to every row except the company category, which stays ticked.
        /// </summary>
        public void SelectAllClicked()
        {
            for (int i = 0; i < this.CategorieDGV.RowCount; i++)
            {
                String category = CategorieDGV.Rows[i].Cells[1].Value.ToString();
                if (!category.Equals(UrlConstantClass.companyName, StringComparison.CurrentCultureIgnoreCase))
                {
                    CategorieDGV.Rows[i].Cells[0].Value = SelectAll.Checked;
                }
            }
        }

        public bool syncFolderIsNull()
        {
            if (this.syncFolder == null)
                return true;
            return false;
        }
        /// <summary>
        /// Each ticked category is removed from the old list; anything left over means a category
        /// was unticked. E.g. old "None;A;" with None and B ticked gives changed (B is new, A
        /// remains).
        /// </summary>
        public void setSelectedCategories(int FldChangedRst)
        {
            String selectedSTR = "";
            // get last selected categories
            String LastSelectedCategory = getSelectedCategories();

            int IsCategoriesChanged = 0;

            checkCategoriesGrid();
            //Selecting the checked categories
            for (int i = 0; i < this.CategorieDGV.RowCount; i++)
                if ((Boolean)CategorieDGV.Rows[i].Cells[0].Value == true)
                {
                    String category = CategorieDGV.Rows[i].Cells[1].Value.ToString();
                    selectedSTR = selectedSTR + category + ";";
                    if (LastSelectedCategory.Contains(category))
                    {
                        LastSelectedCategory = LastSelectedCategory.Replace(category + ";", "");
                    }
                    else
                        IsCategoriesChanged = 1;
                }
            // Leftover names mean some previously selected category is no longer ticked, which
            // also counts as a change.
            if (!LastSelectedCategory.Equals(""))
                IsCategoriesChanged = 1;
            zohoconf.AddChild("", XmlCategoryNodeName, selectedSTR, true, true);
            // On a change, the cached selection is cleared and a CategoryChanged flag is stored
            // for the module.
            if (IsCategoriesChanged == 1)
            {
                zohoconf.AddChild("", ModuleName + "CategoryChanged", "Yes", false, true);
                SelectedCategories = null;
                // Unless the folder result is 1, all five pending data files are deleted and
                // recreated empty, so changes gathered under the old categories are dropped.
                if (FldChangedRst != 1)
                {
                    AFolders.WriteLog("The three files are created here");
                    if (File.Exists(AFolders.AddData(ModuleName)))
                    {
                        File.Delete(AFolders.AddData(ModuleName));
                    }
                    if (File.Exists(AFolders.ModifyData(ModuleName)))
                    {
                        File.Delete(AFolders.ModifyData(ModuleName));
                    }
                    if (File.Exists(AFolders.DeleteData(ModuleName)))
                    {
                        File.Delete(AFolders.DeleteData(ModuleName));
                    }
                    if (File.Exists(AFolders.UnOltoEvdeza(ModuleName)))
                    {
                        File.Delete(AFolders.UnOltoEvdeza(ModuleName));
                    }
                    if (File.Exists(AFolders.UnZohotoOl(ModuleName)))
                    {
                        File.Delete(AFolders.UnZohotoOl(ModuleName));
                    }
                    this.addData.CreateRLoadXMLDoc("additems", AFolders.AddData(ModuleName));
                    this.modifyData.CreateRLoadXMLDoc("modifyitems", AFolders.ModifyData(ModuleName));
                    this.deleteData.CreateRLoadXMLDoc("deleteitems", AFolders.DeleteData(ModuleName));
                    //unsync
                    this.Unoltozoho.CreateRLoadXMLDoc("oltozoho", AFolders.UnOltoEvdeza(ModuleName));
                    this.Unzohotool.CreateRLoadXMLDoc("zohotool", AFolders.UnZohotoOl(ModuleName));
                    addNodesinUncheckFiles(this.Unoltozoho);
                    addNodesinUncheckFiles(this.Unzohotool);

                    // The Time node is created if absent, so the two time entries below have a
                    // parent to go under.
                    if (zohoconf.GetNode("//" + ModuleName + "Time") == null)
                    {
                        zohoconf.AddChild("", ModuleName + "Time", "", false, true);
                    }
                    // An empty olLST makes OLLST fall back to MaxSyncTime days ago, while FCT
                    // becomes now, so the next AddData rescans that whole span.
                    zohoconf.AddChild("//" + ModuleName + "Time", "olLST", "", true, true);
                    zohoconf.AddChild("//" + ModuleName + "Time", "FCT", DateTime.Now.ToString(evdezaDateFormat), true, true);
                }
            }
        }
        /// <summary>
        /// Cached selection string; the setter ignores the value given and only clears the cache,
        /// so the next read rebuilds it from the file.
        /// </summary>
        protected String SelectedCategories
        {
            get
            {
                if (selectedCategories == null)
                    selectedCategories = getSelectedCategories();
                return selectedCategories;
            }
            set
            {
                selectedCategories = null;
            }
        }
        /// <summary>
        /// Returns and stores the selection as names joined and ended by semicolons, e.g.
        /// "None;A;".
        /// </summary>
        public String getSelectedCategories()
        {
            getCategoriesInOL();

            //take the selected categories string
            String selectedCategories = zohoconf.GetValue("//" + XmlCategoryNodeName);
            // Only saved names that still exist as categories are kept, compared without regard to
            // case; if none remain, None is stored so the selection is never empty. When the
            // categories can't be read, every saved name is kept.
            String[] loadingLast = selectedCategories.Split(';');
            selectedCategories = "";
            /*
             * write the selected categories in manager only check is some categories are found
             */
            for (int i = 0; i < loadingLast.Length; i++)
            {
                if (this.categorieList == null || this.categorieList.Contains(loadingLast[i], StringComparer.CurrentCultureIgnoreCase))
                {
                    selectedCategories += loadingLast[i] + ";";
                }
            }
            // Splitting on a trailing semicolon yields a final empty entry; it is kept only when
            // the category list is null.
            if (selectedCategories == "")
                selectedCategories = "None;";
            zohoconf.AddChild("", XmlCategoryNodeName, selectedCategories, true, true);
            AFolders.WriteLog("SelectedCategories:" + selectedCategories);
            return selectedCategories;
        }

        /// <summary>
        /// Rebuilds categorieList from Outlook and creates the addedToEvdeza and companyName
        /// categories in Outlook when they don't exist, so both are always listed.
        /// </summary>
        public void getCategoriesInOL()
        {
            this.categorieList = new List<string>();
            try
            {
                // None comes first, ahead of the Outlook categories, so it is row 0 in the
                // settings grid.
                this.categorieList.Add("None");
                for (int i = 0; i < nameSapaceObj.Categories.Count; i++)
                {
                    // Outlook's Categories collection is 1-based, hence i + 1.
                    this.categorieList.Add(nameSapaceObj.Categories[i + 1].Name);

                    AFolders.WriteLog("Categorie " + i + " : " + categorieList[i]);
                }
                if (!(categorieList).Contains(UrlConstantClass.addedToEvdeza, StringComparer.CurrentCultureIgnoreCase))
                {
                    nameSapaceObj.Categories.Add(UrlConstantClass.addedToEvdeza, Outlook.OlCategoryColor.olCategoryColorDarkBlue);
                    this.categorieList.Add(UrlConstantClass.addedToEvdeza);
                }
                if (!(categorieList).Contains(UrlConstantClass.companyName, StringComparer.CurrentCultureIgnoreCase))
                {
                    nameSapaceObj.Categories.Add(UrlConstantClass.companyName, Outlook.OlCategoryColor.olCategoryColorNone);
                    this.categorieList.Add(UrlConstantClass.companyName);
                }
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in getCategoriesInOL", ex);
                // On any failure the list becomes null; LoadSettingForm and getSelectedCategories
                // check for this.
                categorieList = null;
            }
        }
        /// <summary>
        /// Stored as YES or NO; any other or missing value is read as false and written back as NO.
        /// </summary>
        public Boolean SynOrgData
        {
            get
            {
                string Syn = zohoconf.GetValue("//" + XmlSynOrgData);
                if (Syn == "YES")
                    return true;
                else if (Syn == "NO")
                    return false;
                else
                {
                    zohoconf.AddChild("", XmlSynOrgData, "NO", true, true);
                    return false;
                }
            }
            set
            {
                if (value)
                    zohoconf.AddChild("", XmlSynOrgData, "YES", true, true);
                else if (!value)
                    zohoconf.AddChild("", XmlSynOrgData, "NO", true, true);
            }
        }
    }
}
