/*
 * A repository entry with an editable name, URL and checked state, plus commands to add or remove
 * it.
 */
using System.Windows.Input;

namespace Garletor.AppStoreIntegration.Model.Interface
{
    public interface IPrivateRepository
    {
        ICommand AddRepositoryCommand { get; }

        bool IsChecked { get; set; }

        string Name { get; set; }

        ICommand RemoveRepositoryCommand { get; }

        string Url { get; set; }
    }
}
