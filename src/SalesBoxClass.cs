using System;

namespace AlbeVik
{
    /// <summary>
    /// The sales-inbox pane for the selected mail.
    /// </summary>
    class SalesBoxClass
    {
        public static void ActiveExplorer_SelectionChange() { throw new NotImplementedException("issue 8"); }
    }
}
