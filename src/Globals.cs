namespace AlbeVik
{
    /// <summary>
    /// The add-in's globals: the running add-in, the runtime's factory and the ribbons.
    /// </summary>
    internal sealed partial class Globals
    {
        private Globals() { }

        internal static AddInLoader ThisAddIn { get; set; }

        internal static Microsoft.Office.Tools.Outlook.Factory Factory
        {
            get { return ThisAddIn.Factory; }
        }

        internal static ThisRibbonCollection Ribbons = new ThisRibbonCollection();
    }

    internal sealed class ThisRibbonCollection
    {
        internal EvdezaAddin Ribbon1 { get; set; }
        internal Ribbon2 Ribbon2 { get; set; }
    }
}
