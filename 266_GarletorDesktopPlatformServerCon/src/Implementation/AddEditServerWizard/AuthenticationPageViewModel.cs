/*
 * Wizard page that wraps an AuthenticationViewModel so the user can log in to the server chosen on
 * the previous page. OnShow reinitializes the inner view model from the shared wizard data on
 * first display or after the server changed. SubmitAsync runs the login and, on success, copies
 * the credentials back into the shared data. The page learns of success only through the command
 * handed to the inner view model, which sets a flag that SubmitAsync checks after the awaited
 * login.
 */
#region

using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;

#endregion

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.AddEditServerWizard
{
	internal class AuthenticationPageViewModel : AbstractWizardPageViewModel<AddEditServerWizardData>
	{
		private bool _initialized;
		private bool _loginCompleted;

		public AuthenticationPageViewModel(IClientCreator clientCreator, IServerLoginService serverLoginService, IIdentityInfoCache identityInfoCache, IMessageService messageService, ILoggerFactory loggerFactory)
		{
			AuthenticationViewModel = new AuthenticationViewModel(
				false,
				clientCreator,
				serverLoginService,
				identityInfoCache,
				new RelayCommand(CommandNotifyLoggedInExecute),
				messageService,
				loggerFactory);
			_initialized = false;

			PageTitle = StringResources.AuthenticationWizardPage_Name;
			PageDescription = StringResources.AuthenticationWizardPage_Description;

			IsRequired = true;
		}

		public AuthenticationViewModel AuthenticationViewModel { get; set; }

		public override string HelpId => HelpID_Desktop.Add_Edit_GARLETOR_Server;

		public override void OnShow(bool navigatesForward)
		{
			base.OnShow(navigatesForward);

			if (!_initialized || _model.ServerChanged)
			{
				AuthenticationViewModel.Initialize(_model.ServerAddress, _model.IdentityProviders);
			}

			// A changed server discards earlier credentials. The early return leaves _initialized
			// unchanged, so a later show where ServerChanged is false loads the stored model
			// credentials at that point.
			if (_model.ServerChanged)
			{
				AuthenticationViewModel.RememberCredential = true;
				AuthenticationViewModel.UserCredentials = null;
				return;
			}

			if (!_initialized)
			{
				if (_model.UserCredentials != null)
				{
					AuthenticationViewModel.RememberCredential = _model.RememberCredentials;
					AuthenticationViewModel.UserCredentials = _model.UserCredentials;
				}
				else
				{
					AuthenticationViewModel.RememberCredential = true;
					AuthenticationViewModel.UserCredentials = null;
				}
			}

			_initialized = true;
		}

		public override async Task<bool> SubmitAsync()
		{
			// Before submitting make sure everything is valid
			if (!AuthenticationViewModel.Validate(true))
			{
				return false;
			}

			// Reset before each attempt so an earlier success cannot carry over. If DoLoginAsync
			// finishes without running the callback command, the page refuses to advance.
			_loginCompleted = false;
			await AuthenticationViewModel.DoLoginAsync();

			if (_loginCompleted)
			{
				_model.UserCredentials = AuthenticationViewModel.UserCredentials;
				_model.RememberCredentials = AuthenticationViewModel.RememberCredential;
				_model.LoginSuccessful = true;
			}

			return _loginCompleted;
		}

		private void CommandNotifyLoggedInExecute()
		{
			_loginCompleted = true;
		}
	}
}
