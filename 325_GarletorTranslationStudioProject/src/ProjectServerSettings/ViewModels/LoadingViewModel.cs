using System;
using System.Threading.Tasks;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
	/// <summary>
	/// Whether a view's data is loading from the server and whether loading failed: a failure is sent to every view
	/// of the page (a settings error message), which shows it until the page is refreshed.
	/// </summary>
	public class LoadingViewModel : ObservableObject
	{
		private bool _isLoading;
		private bool _hasError;
		private string _errorMessage;

		public LoadingViewModel()
			: this(ServiceLocator.Default.Resolve<IMessenger>())
		{
		}

		public LoadingViewModel(IMessenger messenger)
		{
			Messages = messenger ?? new NullMessenger();
			Messages.Register<ProjectSettingsErrorMessage>(OnError);
			Messages.Register<RefreshMessage>(OnRefresh);
		}

		public bool IsLoading
		{
			get => _isLoading;
			private set => SetProperty(ref _isLoading, value);
		}

		public bool HasError
		{
			get => _hasError;
			private set => SetProperty(ref _hasError, value);
		}

		public string ErrorMessage
		{
			get => _errorMessage;
			private set => SetProperty(ref _errorMessage, value);
		}

		protected IMessenger Messages { get; }

		/// <summary>
		/// Runs a load, loading meanwhile; its failure goes to the page's views as a settings error.
		/// </summary>
		protected async Task Load(Func<Task> load)
		{
			IsLoading = true;
			try
			{
				await load();
			}
			catch (Exception exception)
			{
				Messages.Send(new ProjectSettingsErrorMessage(exception));
			}
			finally
			{
				IsLoading = false;
			}
		}

		private void OnError(ProjectSettingsErrorMessage message)
		{
			ErrorMessage = message.Message;
			HasError = true;
		}

		private void OnRefresh(RefreshMessage message)
		{
			HasError = false;
			ErrorMessage = null;
		}
	}
}
