using System;
using System.Collections.Generic;

namespace Garletor.LanguageCloud.TerminologyProvider.Authentication;

/// <summary>
/// The provider's view of the cloud sign-in: whether a user is signed in (signing in when not), who, and
/// the cloud pages where that user's termbases are shown.
/// </summary>
public interface IAuthenticationService
{
	/// <summary>
	/// Raised when the user signs in, out or to another account.
	/// </summary>
	event EventHandler UserChanged;

	string UserName { get; }

	/// <summary>
	/// True when a user is signed in, after the sign-in (and its dialog) where none is.
	/// </summary>
	bool EnsureValidSession();

	/// <summary>
	/// As <see cref="EnsureValidSession"/>, but a session found valid a short while ago is taken as it is.
	/// </summary>
	bool EnsureValidSessionWithElapsingTime();

	bool IsLoggedIn();

	/// <summary>
	/// The address of the cloud's page for a termbase, with "{termbaseId}" and "{tenantId}" for the caller
	/// to fill and the parameters after "#".
	/// </summary>
	string GetTermbaseLoadingUrl(Dictionary<string, string> parameters);

	/// <summary>
	/// Opens the cloud's page for the termbase in the user's browser.
	/// </summary>
	void OpenTerminologyAppInTranslationToolkit(string termbaseId, string ownerId, Dictionary<string, string> parameters);
}
