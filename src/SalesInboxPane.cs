namespace CustomTaskPane
{
    /// <summary>
    /// The sales-inbox pane (written by issue 8).
    /// </summary>
    public class SalesInboxPane : System.Windows.Forms.UserControl
    {
    }
}
