/*
 * Holds the state that the pages of the add/edit server wizard share: the mode, the server address
 * and credentials, whether to show and use the remember-credentials option, whether the server
 * changed and whether login succeeded, and the identity providers offered.
 */
using System;
using System.Collections.Generic;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards
{
	/// <summary>
	///     Implementation for the wizard data used for Adding/Editing the synchronization server.
	/// </summary>
	internal class AddEditServerWizardData : AbstractWizardData, IAddEditServerWizardData
	{
		/// <summary>
		/// These are plain auto-properties with no validation or change notification, so pages
		/// write and read the values directly.
		/// </summary>
		public AddEditServerWizardMode WizardMode { get; set; }

		public Uri ServerAddress { get; set; }

		public UserCredentials UserCredentials { get; set; }

		public bool RememberCredentials { get; set; }

		public bool ShowRememberCredential { get; set; }

		public bool ServerChanged { get; set; }

		public bool LoginSuccessful { get; set; }

		public List<IdentityProviderResponse> IdentityProviders { get; set; }
	}
}
