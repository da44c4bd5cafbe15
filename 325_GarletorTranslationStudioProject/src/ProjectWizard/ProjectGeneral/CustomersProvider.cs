using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectManagement.Customers.WPF;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral
{
	/// <summary>
	/// The customers a project can be for, as the project details list them (none first, then the projects
	/// provider's customers by name), and the dialog that adds one.
	/// </summary>
	public class CustomersProvider : ICustomersProvider
	{
		private readonly ICustomerProvider _customerProvider;

		public CustomersProvider(ICustomerProvider customerProvider)
		{
			_customerProvider = customerProvider;
		}

		/// <summary>
		/// Asks the user for a new customer's name and e-mail address and adds the customer.
		/// </summary>
		public void BrowseCustomers()
		{
			var dialog = new CustomerAddDialog();
			if (dialog.ShowDialog() == true)
			{
				try
				{
					_customerProvider.AddCustomer(dialog.CustomerName, dialog.CustomerEmail);
				}
				catch (ProjectApiException e)
				{
					GlobalServices.MessageService.ShowError(e.Message);
				}
			}
		}

		public ObservableCollection<CustomerItem> GetCustomers()
		{
			var items = new ObservableCollection<CustomerItem> { new CustomerItem { DisplayText = StringResources.ProjectDetail_None, IsCustomer = false } };
			foreach (var customer in _customerProvider.Customers.OrderBy(c => c.Name))
			{
				items.Add(new CustomerItem
				{
					DisplayText = string.IsNullOrEmpty(customer.Email) ? customer.Name : customer.Name + " (" + customer.Email + ")",
					IsCustomer = true,
					Customer = customer
				});
			}
			return items;
		}
	}
}
