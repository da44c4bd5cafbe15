using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
	/// <summary>
	/// One way of signing in to a server (the server's own users, Windows, single sign-on): shows the
	/// credentials kept, checks what the user entered and hands back the credentials with the tokens of
	/// the sign-in.
	/// </summary>
	public interface IAuthenticationViewModel
	{
		bool RememberCredential { get; set; }

		bool IsLoginButtonVisible { get; }

		void Initialize(UserCredentials userCredentials);

		bool ValidateUserCredentials(out string errorMessage);

		/// <summary>
		/// Keeps the tokens of a sign-in that succeeded, for <see cref="GetUserCredentials"/>.
		/// </summary>
		void SetLoginResult(LoginResponse loginResult);

		UserCredentials GetUserCredentials();
	}
}
