namespace Microsoft.Office.Interop.Outlook { public class Application {} }
