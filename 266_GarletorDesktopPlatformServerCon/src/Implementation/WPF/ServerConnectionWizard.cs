using System;
using System.Drawing;

using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.AddEditServerWizard;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF
{
	/// <summary>
	/// Displays the server connection wizard
	/// </summary>
	public class ServerConnectionWizard
	{
		#region Fields
		private readonly IIdentityInfoCache _identityInfoCache;
		private readonly IMessageService _messageService;
		private readonly IWizardBuilder _wizardBuilder;

		#endregion Fields

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ServerConnectionWizard"/> class. 
		/// Dependency injection
		/// </summary>
		public ServerConnectionWizard(IWizardBuilder wizardBuilder, IIdentityInfoCache identityInfoCache,
			IMessageService messageService)
		{
			_wizardBuilder = wizardBuilder;
			_identityInfoCache = identityInfoCache;
			_messageService = messageService;
		}

		#endregion Constructors

		#region Properties
		/// <summary>
		/// Set the remember credentials flag on the wizard, if true this will get passed to the wizard and if the server
		/// login is successful the credentials will be persisted to the profile
		/// </summary>
		public bool RememberCredentials { get; set; }

		/// <summary>
		/// Gets back the server URL set on the wizard
		/// </summary>
		public Uri Server { get; set; }

		/// <summary>
		/// Gets back the user credentials set on the wizard
		/// </summary>
		public UserCredentials UserCredentials { get; private set; }

		/// <summary>
		/// Sets whether the connection wizard is in Add or Edit mode; this changes the wizard navigation and data displayed
		/// </summary>
		public AddEditServerWizardMode WizardMode { get; set; }

		#endregion Properties

		#region Methods
		/// <summary>
		/// Shows the server connection wizard
		/// </summary>
		/// <returns>True if the server was sucessfully logged into and the wizard server and credentials data was populated</returns>
		public bool ShowWizard()
		{
			// The wizard pages work on this object, and the results copied back after the dialog
			// closes are read only from it.
			var wizardData = new AddEditServerWizardData { WizardMode = WizardMode, ServerAddress = Server };

			wizardData.ServerAddress = Server;

			Bitmap icon;
			string titleText;
			if (WizardMode == AddEditServerWizardMode.AddServer)
			{
				icon = ImageResources.server_add;
				titleText = StringResources.AddEditServerDialog_AddServer;
				// A new server defaults to remembering credentials. Edit mode instead shows
				// whether the cache already persists them for this server.
				wizardData.RememberCredentials = true;
			}
			else
			{
				icon = ImageResources.server_edit;
				titleText = StringResources.AddEditServerDialog_EditServer;
				var serverUrl = Server.OriginalString;
				// Cache lookups use the URL as it was originally entered, not its normalised
				// AbsoluteUri form.
				var baseAddress = _identityInfoCache.GetBaseAddress(serverUrl);
				var credentials = _identityInfoCache.GetUserCredentials(serverUrl);
				// With no cached base address there is nothing to edit, so the wizard is never
				// shown and false is returned.
				if (baseAddress == null)
				{
					_messageService.ShowError(StringResources.ServersDialog_Error_FailureToRetrieveServerDetails);
					return false;
				}
				wizardData.RememberCredentials = _identityInfoCache.IsUserCredentialPersisted(serverUrl);
				// If no credentials are cached, the wizard data keeps its default credentials.
				if (credentials != null)
				{
					wizardData.UserCredentials = credentials;
				}
			}

			var config = new WizardConfiguration
			{
				Id = "AddEditServerWizard",
				Title = titleText,
				MinWidth = 650,
				MinHeight = 600,
				Width = 650,
				Height = 600,
				WindowIcon = icon.ToImageSource()
			};

			var wizard = _wizardBuilder.SetConfiguration(config)
				.SetHeaderType(WizardHeaderType.Progress)
				.AddPage<ServerConnectionPageView, ServerConnectionPageViewModel>()
				.AddPage<AuthenticationPageView, AuthenticationPageViewModel>()
				.Build(wizardData);
			
			wizard.ShowDialog();

			// The properties are updated only after a successful login, so a cancelled or failed
			// wizard leaves Server, UserCredentials and RememberCredentials unchanged.
			if (wizardData.LoginSuccessful)
			{
				Server = wizardData.ServerAddress;
				UserCredentials = wizardData.UserCredentials;
				RememberCredentials = wizardData.RememberCredentials;
				return true;
			}

			return false;
		}
		#endregion Methods
	}
}
