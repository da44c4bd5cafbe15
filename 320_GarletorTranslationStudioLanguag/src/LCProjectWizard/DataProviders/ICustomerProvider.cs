/*
 * Asynchronously supplies the customers for a given Location, returned as an ObservableCollection,
 * which raises change notifications when items are added or removed.
 */
using Garletor.ApiClientSdk.Customers;
using Garletor.ApiClientSdk.Customers.Client;
using Garletor.ApiClientSdk.Customers.Models;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface ICustomerProvider
    {
        Task<ObservableCollection<Customer>> GetCustomers(Location location);
    }
}
