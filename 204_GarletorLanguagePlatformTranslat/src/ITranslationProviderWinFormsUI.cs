using System;
using System.Windows.Forms;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The user interface of a kind of translation provider (plug-ins declare it with
	/// <see cref="TranslationProviderWinFormsUiAttribute"/>): lets the user pick providers of its kind, edit
	/// their settings and sign in to them, and tells how its providers are shown.
	/// </summary>
	public interface ITranslationProviderWinFormsUI
	{
		/// <summary>
		/// The name of the kind of provider, as the menu that adds one shows it.
		/// </summary>
		string TypeName { get; }

		string TypeDescription { get; }

		bool SupportsEditing { get; }

		bool SupportsTranslationProviderUri(Uri translationProviderUri);

		/// <summary>
		/// Lets the user choose providers for the language pairs; null when the user cancels.
		/// </summary>
		ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore);

		/// <summary>
		/// Lets the user change the provider's settings; true when they were changed.
		/// </summary>
		bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore);

		/// <summary>
		/// Asks the user for the credentials of the provider and puts them in the store; false when the user cancels.
		/// </summary>
		bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);

		TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState);
	}
}
