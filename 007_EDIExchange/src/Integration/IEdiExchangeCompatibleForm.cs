using System.Windows.Forms;

namespace EDI_Exchange.Integration
{
    /// <summary>
    /// What a program's main form hands to EdiExchangeUIProvider: its empty "EDI Exchange" menu,
    /// the Get Files / Process Inbox buttons, the compliance check box and the transaction type
    /// it processes.
    /// </summary>
    public interface IEdiExchangeCompatibleForm
    {
        IWin32Window MessageOwner { get; }
        ToolStripMenuItem EdiExchangeMenuItem { get; }
        ToolStripButton GetFilesToolStripBtn { get; }
        ToolStripButton CheckInboxToolStripBtn { get; }
        CheckBox ComplianceCheckCheckBox { get; }
        string TransactionType { get; }
        bool ShowSendLog { get; }
        bool ShowCompanySetupScript { get; }
    }
}
