/*
 * Folder structure view model with no state or behaviour of its own; Dispose is empty, so
 * disposing an instance releases nothing.
 */
using Garletor.Desktop.Platform.MVVM;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel.ManagerFolderStructure
{
    public class ManagerFolderStructureViewModel : ViewModelBase, IManagerFolderStructureViewModel
    {
        public void Dispose()
        {
        }
    }
}
