/*
 * Contract for a view model that lists project files and saves or cancels pending changes.
 */
namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IAddFilesViewModel
    {
        bool IsMergeFilesAvailable { get; }
        void CancelChanges();
        void OnDispose(bool disposing);
        void RefreshProjectFiles();
        void SaveChanges();
        void Dispose();
    }
}
