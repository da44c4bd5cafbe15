using System.Windows;

namespace Garletor.TranslationStudio.ProjectManagement.Users
{
	/// <summary>
	/// The users dialog over its view model: the users' grid, a row to name a new user (the view model's placeholder
	/// record, added with its add command), and removing the selected user.
	/// </summary>
	public partial class UsersDialogWindow : Window
	{
		private UsersDialogViewModel _viewModel;

		public UsersDialogWindow()
		{
			InitializeComponent();
		}

		public UsersDialogViewModel ViewModel
		{
			get { return _viewModel; }
			set
			{
				_viewModel = value;
				DataContext = value;
				FullNameColumn.Header = value.FullNameText;
				EmailColumn.Header = value.EmailText;
				PhoneNumberColumn.Header = value.PhoneNumberText;
				DescriptionColumn.Header = value.DescriptionText;
				TmUserIdColumn.Header = value.TmUserIdText;
				NewUserPanel.DataContext = value.PlaceholderFactory();
			}
		}

		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			if (_viewModel.AddCommand.CanExecute(NewUserPanel.DataContext))
			{
				_viewModel.AddCommand.Execute(NewUserPanel.DataContext);
				_viewModel.SelectedUser = (UserRecord)NewUserPanel.DataContext;
				NewUserPanel.DataContext = _viewModel.PlaceholderFactory();
			}
		}
	}
}
