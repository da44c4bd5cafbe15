/*
 * A dialog abstraction whose ShowDialog returns a bool and which exposes a read-only FileName.
 */
namespace Garletor.AppStoreIntegration.ViewModel.Interface
{
    public interface IFolderSelectDialog
    {
        string FileName { get; }
        bool ShowDialog();
    }
}
