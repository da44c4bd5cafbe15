using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards;
using Garletor.Desktop.Platform.Wizard.Framework;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.AddEditServerWizard
{
	/// <summary>
	/// This class contains all the common data for a wizard data. The data is shared between wizards pages
	/// </summary>
	class AddEditServerWizardData : ISharedWizardData
	{
		/// <summary>
		/// List of server identity providers.
		/// </summary>
		public List<IdentityProviderResponse> IdentityProviders { get; set; }

		/// <summary>
		/// Indicates whether the server login was successful.
		/// </summary>
		public bool LoginSuccessful { get; set; }

		/// <summary>
		/// Whether the user want's credentials held on disk.
		/// </summary>
		public bool RememberCredentials { get; set; }

		/// <summary>
		/// The server details.
		/// </summary>
		public Uri ServerAddress { get; set; }

		/// <summary>
		/// If server is changed afterwards.
		/// </summary>
		public bool ServerChanged { get; set; }

		/// <summary>
		/// The user credentials required to login.
		/// </summary>
		public UserCredentials UserCredentials { get; set; }

		/// <summary>
		/// The wizard mode - add new server or edit existing server.
		/// </summary>
		public AddEditServerWizardMode WizardMode { get; internal set; }
	}
}
