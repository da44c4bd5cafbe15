namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// A platform dialog that is a Windows Forms form.
    /// </summary>
    internal interface IWinFormsDialog : IDialog
    {
    }
}
