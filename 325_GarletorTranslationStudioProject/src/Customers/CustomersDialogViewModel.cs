using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Customers
{
	/// <summary>
	/// Backs the customers dialog: the projects provider's customers by name; a customer added or removed is added to or
	/// removed from the provider at once, which keeps it.
	/// </summary>
	public class CustomersDialogViewModel : ViewModelBase
	{
		private readonly IProjectsProvider _projectsProvider;
		private readonly IMessageService _messageService;

		public CustomersDialogViewModel(IProjectsProvider projectsProvider, IMessageService messageService)
		{
			_projectsProvider = projectsProvider;
			_messageService = messageService;
			Customers = new ObservableCollection<ICustomer>(projectsProvider.CustomerProvider.Customers.OrderBy(customer => customer.Name));
		}

		public ObservableCollection<ICustomer> Customers { get; }

		public ICustomer SelectedCustomer
		{
			get => Get(() => SelectedCustomer);
			set => Set(() => SelectedCustomer, value);
		}

		/// <summary>
		/// Adds a customer (as the add customer dialog gives it) and selects it; a name the provider already has is
		/// shown as an error and adds nothing.
		/// </summary>
		public bool AddCustomer(string name, string email)
		{
			ICustomer customer;
			try
			{
				customer = _projectsProvider.CustomerProvider.AddCustomer(name, email);
			}
			catch (ProjectApiException e)
			{
				_messageService.ShowError(e.Message);
				return false;
			}
			_projectsProvider.Save();
			Customers.Add(customer);
			SelectedCustomer = customer;
			return true;
		}

		public void RemoveCustomer(ICustomer customer)
		{
			_projectsProvider.CustomerProvider.RemoveCustomer(customer);
			_projectsProvider.Save();
			Customers.Remove(customer);
		}
	}
}
