// Stand-in for Outlook loading the add-in (the host example): builds the stand-in Outlook from a
// store file, creates the add-in through its real start, hands it the application, asks it for its
// ribbons, raises their Load and shows the explorer window; closing the window raises Quit.
// Usage: Host.exe [store.xml] [--version 12.0.0.0]
using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Tools.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        int v = Array.IndexOf(args, "--version");
        string version = v >= 0 && v + 1 < args.Length ? args[v + 1] : Environment.GetEnvironmentVariable("OUTLOOK_VERSION");
        string store = args.Where((a, i) => i != v && i != v + 1).FirstOrDefault()
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "store.xml");

        Outlook.Application app = Outlook.Application.FromStore(store);
        if (!string.IsNullOrEmpty(version)) app.Version = version;

        Type type = typeof(AlbeVik.EvdezaAddin).Assembly.GetType("AlbeVik.AddInLoader");
        var addIn = (OutlookAddInBase)Activator.CreateInstance(type, nonPublic: true);
        addIn.Application = app;
        addIn.OnStartup();
        var ribbons = addIn.CreateRibbonObjects();
        foreach (var ribbon in ribbons) ribbon.PerformLoad();

        System.Windows.Forms.Application.Run(new OfficeStandIn.ExplorerWindow(app, ribbons, addIn.CustomTaskPanes));
    }
}
