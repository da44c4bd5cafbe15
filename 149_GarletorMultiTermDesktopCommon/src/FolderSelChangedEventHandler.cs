/*
 * Handler for folder selection changes, with details in FolderSelChangedEventArgs.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public delegate void FolderSelChangedEventHandler(object sender, FolderSelChangedEventArgs e);
}
