using System;
using System.Windows.Forms;
using AlbeVik.Forms;

namespace AlbeVik
{
    /// <summary>
    /// The two-way sync of contacts, tasks and events, and its conflict resolution.
    /// </summary>
    partial class Synchroniser
    {
        public static string ntfyconflict = "0";

        public static int getDataSendLimit() { throw new NotImplementedException("issue 7"); }

        public static XMLDoc PutAddedData_CRM(string module, XMLDoc addData, XMLDoc mapDoc, bool completeSync, bool synOrgData) { throw new NotImplementedException("issue 7"); }

        public static void PutAddedData_Duplicated_CRM(string module, XMLDoc addData, XMLDoc mapDoc, bool completeSync) { throw new NotImplementedException("issue 7"); }

        public static void PutModifiedData_CRM(string module, XMLDoc modifyData, bool completeSync, bool synOrgData) { throw new NotImplementedException("issue 7"); }

        public static void PutDeletedData_CRM(string module, XMLDoc deleteData, XMLDoc mapDoc, bool completeSync, bool synOrgData) { throw new NotImplementedException("issue 7"); }

        public static void returnToBeforeSyncState() { throw new NotImplementedException("issue 7"); }

        public static void LoadConflictResolver(DataGridView nameList) { throw new NotImplementedException("issue 7"); }

        public static void LoadDetailConflictView(DataGridView detailView, string entryid, string entityid) { throw new NotImplementedException("issue 7"); }

        public static void SaveConflictResolver(DataGridView nameList, string module) { throw new NotImplementedException("issue 7"); }

        public void DoSync(string module) { throw new NotImplementedException("issue 7"); }
    }
}
