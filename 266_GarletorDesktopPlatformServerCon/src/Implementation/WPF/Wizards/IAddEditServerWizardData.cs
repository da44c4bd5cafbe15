/*
 * Declares the state an add-or-edit-server wizard shares on top of IWizardData: the mode, the
 * target address and credentials, the credential-remembering choices, flags for a changed server
 * and a successful login, and the identity providers.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards
{
	public enum AddEditServerWizardMode
	{
		AddServer,
		EditServer,
	}

	internal interface IAddEditServerWizardData : IWizardData
	{
		AddEditServerWizardMode WizardMode { get; set; }

		System.Uri ServerAddress { get; set; }
		UserCredentials UserCredentials { get; set; }
		bool RememberCredentials { get; set; }
		bool ShowRememberCredential { get; set; }
		bool ServerChanged { get; set; }
		bool LoginSuccessful { get; set; }
		System.Collections.Generic.List<GARLETOR.ApiClientSDK.GS.Models.IdentityProviderResponse> IdentityProviders { get; set; }
	}
}
