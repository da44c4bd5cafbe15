using System;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
	/// <summary>
	/// The sign-in window: the server signed in to and its sign-in; choosing another server signs in to
	/// it with the credentials kept for it.
	/// </summary>
	internal class ServerLoginWindowViewModel : ViewModelBase
	{
		private readonly IIdentityInfoCache _identityInfoCache;

		public ServerLoginWindowViewModel(IIdentityInfoCache identityInfoCache)
		{
			_identityInfoCache = identityInfoCache;
		}

		public AuthenticationViewModel AuthenticationViewModel { get; set; }

		public Uri Server
		{
			get { return Get<Uri>(() => Server); }
			set { Set(() => Server, value); }
		}

		public bool ShowRememberCredential { get; set; }

		public bool AllowServerSelection { get; set; }

		public bool AllowServerDetailsEditing { get; set; }

		public UserCredentials UserCredentials => AuthenticationViewModel.UserCredentials;

		public bool RememberCredential => AuthenticationViewModel.RememberCredential;

		/// <summary>
		/// Shows the credentials and the remember choice the window was opened with.
		/// </summary>
		public void Init(ServerLoginWindowData windowData)
		{
			AuthenticationViewModel.RememberCredential = windowData.LoginConfig.RememberCredential;
			AuthenticationViewModel.UserCredentials = windowData.LoginConfig.UserCredentials;
		}

		/// <summary>
		/// Offers the sign-in of the server chosen, when it is not the one offered already.
		/// </summary>
		public void ChangeServer()
		{
			if (Server == null || Server == AuthenticationViewModel.Server)
			{
				return;
			}

			AuthenticationViewModel.Initialize(Server, null);
			AuthenticationViewModel.RememberCredential = _identityInfoCache.AreUserCredentialsPersisted(Server);
			AuthenticationViewModel.UserCredentials = _identityInfoCache.GetUserCredentials(Server);
		}
	}
}
