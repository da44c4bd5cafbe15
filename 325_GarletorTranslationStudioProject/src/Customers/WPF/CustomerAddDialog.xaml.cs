/*
 * A modal dialog that collects a new customer's name and optional email, exposes both trimmed
 * through properties, and accepts only when validation passes. Cancel sets a false result, and
 * help opens the add-customer context help topic.
 */
using System.Windows;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.ProjectManagement.Customers.WPF
{
	/// <summary>
	/// Interaction logic for CustomerAddDialog.xaml
	/// </summary>
	public partial class CustomerAddDialog : Window
	{
		public CustomerAddDialog()
		{
			InitializeComponent();
			// Bindings resolve against the dialog itself, so they reach CustomerName and
			// CustomerEmail directly.
			DataContext = this;
		}

		public string CustomerName
		{
			get { return textBoxName.Text.Trim(); }
			set { textBoxName.Text = value; }
		}

		public string CustomerEmail
		{
			get { return textBoxEmail.Text.Trim(); }
			set { textBoxEmail.Text = value; }
		}

		private void buttonOk_Click(object sender, RoutedEventArgs e)
		{
			if (ValidateInput())
				DialogResult = true;
		}

		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void buttonHelp_Click(object sender, RoutedEventArgs e)
		{
			GlobalServices.HelpService.ShowContextHelp("Add_New_Customer");
		}

		private bool ValidateInput()
		{
			if (CustomerName.Length == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.CustomersDialog_AddCustomer_NoName);
				return false;
			}

			// Email is optional: a blank or whitespace-only entry trims to empty and skips the
			// format check.
			if (!string.IsNullOrEmpty(CustomerEmail) && !Util.IsValidEmail(CustomerEmail))
			{
				GlobalServices.MessageService.ShowError(StringResources.CustomersDialog_AddCustomer_InvalidEmail);
				return false;
			}

			return true;
		}
	}
}
