/*
 * A dialog that shows a title and a message.
 */
namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    internal interface IConsoleDialog : IDialog
    {
        string Title { get; set; }

        string Message { get; set; }
    }
}
