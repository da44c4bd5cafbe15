/*
 * Declares a source of customer items, returned as an observable collection, plus a parameterless
 * browse action.
 */
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral
{
    public interface ICustomersProvider
    {
        void BrowseCustomers();
        ObservableCollection<CustomerItem> GetCustomers();
    }
}
