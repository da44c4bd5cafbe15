using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// The user a terminology server is signed in to with: a name and password, or the tokens the
	/// server issued, and the kind of sign-in.
	/// </summary>
	public class TerminologyUserCredentials
	{
		public TerminologyUserCredentials(string userName, string password, TerminologyUserManagerTokenType userType)
		{
			UserName = userName;
			Password = password;
			UserType = userType;
		}

		/// <summary>
		/// A token sign-in: the SAML token (as JSON text) and the issued token stand in for the password.
		/// </summary>
		public TerminologyUserCredentials(string userName, string samlToken, string authToken, DateTime expirationDate, TerminologyUserManagerTokenType userType)
		{
			UserName = userName;
			SamlToken = samlToken;
			AuthToken = authToken;
			ExpirationDate = expirationDate;
			UserType = userType;
		}

		public string UserName { get; set; }

		public string Password { get; set; }

		public TerminologyUserManagerTokenType UserType { get; set; }

		public string AuthToken { get; set; }

		public string SamlToken { get; set; }

		public DateTime ExpirationDate { get; set; }
	}
}
