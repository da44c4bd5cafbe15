using System.Windows;

namespace Garletor.TranslationStudio.ProjectManagement.Customers.WPF
{
	/// <summary>
	/// The customers dialog over its view model: the customers' list, adding one through the add customer dialog and
	/// removing the selected one.
	/// </summary>
	public partial class CustomersDialog : Window
	{
		public CustomersDialog()
		{
			InitializeComponent();
		}

		public CustomersDialogViewModel ViewModel
		{
			get { return (CustomersDialogViewModel)DataContext; }
			set { DataContext = value; }
		}

		private void buttonAdd_Click(object sender, RoutedEventArgs e)
		{
			var dialog = new CustomerAddDialog { Owner = this };
			if (dialog.ShowDialog() == true)
			{
				ViewModel.AddCustomer(dialog.CustomerName, dialog.CustomerEmail);
			}
		}

		private void buttonRemove_Click(object sender, RoutedEventArgs e)
		{
			if (ViewModel.SelectedCustomer != null)
			{
				ViewModel.RemoveCustomer(ViewModel.SelectedCustomer);
			}
		}
	}
}
