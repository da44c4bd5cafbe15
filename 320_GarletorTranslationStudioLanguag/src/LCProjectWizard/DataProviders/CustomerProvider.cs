/*
 * Fetches the customers for one location from the customer service and returns them as an
 * observable collection. Each call builds a new collection from a single request to the injected
 * client.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Customers;
using Garletor.ApiClientSdk.Customers.Models;
using Garletor.ApiClientSdk.Customers.QueryParameters;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    
    public class CustomerProvider : ICustomerProvider
    {
        private readonly ICustomerService _customerServiceClient;

        public CustomerProvider(ICustomerService customerServiceClient)
        {
            _customerServiceClient = customerServiceClient;
        }

        public async Task<ObservableCollection<Customer>> GetCustomers(Location location)
        {
            var customers = new ObservableCollection<Customer>();

            var customerQueryParameters = new CustomerQueryParameters();
            // The location is dereferenced here, so a null location throws NullReferenceException
            // before any request is sent.
            customerQueryParameters.Location = location.Id;
            var response = await _customerServiceClient.GetCustomerListAsync(customerQueryParameters);
            // Customers are copied in the order the response lists them, and duplicates are kept.
            response.Customers.ToList().ForEach(customer => { customers.Add(customer); });
            return customers;
        } 
    }
}
