/*
 * Plain settings bag for a login: the target server, the credentials and whether to remember them,
 * plus flags for allowing server selection, editing server details and showing the remember
 * option.
 */
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers
{
	internal class LoginSettings
	{
		public bool AllowServerDetailsEditing { get; set; }
		public bool AllowServerSelection { get; set; }
		public bool RememberCredential { get; set; }
		public Uri Server { get; set; }
		public bool ShowRememberCredential { get; set; }
		public UserCredentials UserCredentials { get; set; }
	}
}
