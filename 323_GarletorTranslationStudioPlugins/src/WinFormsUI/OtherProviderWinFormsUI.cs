using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM.WinFormsUI
{
	/// <summary>
	/// The WinFormsUI class for the composite translation memory plugin.
	/// This class is instantiated on demand by the UI framework.
	/// It ties itself to the ITranslationProviderWinFormsUI through the attribute.
	/// </summary>
	[TranslationProviderWinFormsUi(Id = "Plugin.AnyTMWinFormsUI.Other",
		Name = "AnyTMWinFormsUI.Other",
		Description = "AnyTMWinFormsUI.Other")]
	public class OtherProviderWinFormsUI: ITranslationProviderWinFormsUI
	{
		/// <summary>
		/// Both services are handed on to the provider selection dialog, and the message service
		/// also reports when a provider cannot be edited.
		/// </summary>
		private readonly ILoggerFactory _loggerFactory;
		private readonly IMessageService _messageService;

		public OtherProviderWinFormsUI(ILoggerFactory loggerFactory, IMessageService messageService)
		{
			_loggerFactory = loggerFactory;
			_messageService = messageService;
		}

	    #region ITranslationProviderWinFormsUI Members

		/// <summary>
		/// Whenever the user decides to create a provider of this type, the runtime will call
		/// this method so that the plug-in gets a chance to create one and add it to the chain
		/// for transparent postprocessing
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="languagePairs"></param>
		/// <param name="credentialStore"></param>
		/// <returns></returns>
		public ITranslationProvider[] Browse(IWin32Window owner,
			LanguagePair[] languagePairs,
			ITranslationProviderCredentialStore credentialStore)
		{
			using (var dlg = new ProviderSelectionDialog(_loggerFactory, _messageService))
			{
				if (dlg.ShowDialog(owner) != DialogResult.OK)
				{
					return null;
				}

				// The chosen UI browses with the real language pairs, since the generic wrapper
				// has no language-pair settings of its own.
				var result = dlg.SelectedTranslationProviderWinformsUI.Browse(owner, languagePairs, credentialStore);
				if (result == null)
				{
					return null;
				}
				// Every provider returned is wrapped one-to-one; an empty array yields an empty
				// array.
				return Array.ConvertAll(result, p => new GenericAnyTMProvider(p));
			}
		}

		/// <summary>
		/// This method is called whenever the user wants to edit the settings for this translation
		/// provider. The existing translation provider must be decorated by this one, the type
		/// needs to be cast appropriately and a new settings dialog instance should be created
		/// modally while copying the initial values from the settings object.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="translationProvider"></param>
		/// <param name="languagePairs"></param>
		/// <param name="credentialStore"></param>
		/// <returns></returns>
		public bool Edit(IWin32Window owner,
			ITranslationProvider translationProvider,
			LanguagePair[] languagePairs,
			ITranslationProviderCredentialStore credentialStore)
		{
			// Editing goes straight to the wrapped provider's own UI, with no wrapper settings
			// involved.
			ITranslationProvider provider = ((GenericAnyTMProvider)translationProvider).InnerProvider;
			var innerWinFormsUi = TranslationProviderManager.GetTranslationProviderWinFormsUI(provider.Uri);
			// No UI is registered for the inner URI, so there is nothing to edit.
			if (innerWinFormsUi == null)
			{
				return false;
			}
			if (!innerWinFormsUi.SupportsEditing)
			{
				_messageService.ShowError(StringResources.ThisTranslationProviderDoesNotHaveAnySettings,
					StringResources.Error);
				return false;
			}
			return innerWinFormsUi.Edit(owner, provider, languagePairs, credentialStore);
		}

		public bool GetCredentialsFromUser(IWin32Window owner,
			Uri translationProviderUri,
			string translationProviderState,
			ITranslationProviderCredentialStore credentialStore)
		{
			var innerUri = Utils.GetInnerProviderUri(translationProviderUri);
			var innerProvider = TranslationProviderManager.GetTranslationProviderWinFormsUI(innerUri);
			if (innerProvider == null)
			{
				return false;
			}
			return innerProvider.GetCredentialsFromUser(owner, innerUri,
				translationProviderState, credentialStore);
		}

		public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri,
			string translationProviderState)
		{
			var innerUri = Utils.GetInnerProviderUri(translationProviderUri);
			var innerProvider = TranslationProviderManager.GetTranslationProviderWinFormsUI(innerUri);
			// When no inner UI is found, the wrapping URI itself is used as the name, so display
			// still works.
			TranslationProviderDisplayInfo info = innerProvider == null
				? new TranslationProviderDisplayInfo {Name = translationProviderUri.ToString()}
				: innerProvider.GetDisplayInfo(innerUri, translationProviderState);
			info.Name = string.Format(StringResources.AnyTMComposed, info.Name);
			// The tooltip uses the same format as the name; a missing inner tooltip passes null
			// into it.
			info.TooltipText = string.Format(StringResources.AnyTMComposed, info.TooltipText);
			return info;
		}

        /// <summary>
        /// This is always true, because Edit decides per provider and shows an error when the inner
        /// UI cannot edit.
        /// </summary>
        public bool SupportsEditing => true;

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			// This acts as the fallback: it claims "anytm." URIs only when neither the file-based
			// nor the server-based wrapper claims them.
			return translationProviderUri.Scheme.StartsWith("anytm.",
				StringComparison.InvariantCultureIgnoreCase)
				&& !new AnyFileBasedTMWinFormsUI().SupportsTranslationProviderUri(translationProviderUri)
				&& !new AnyServerBasedTMWinFormsUI().SupportsTranslationProviderUri(translationProviderUri);
		}

		public string TypeDescription => StringResources.AddAnyOtherTranslationProviderRegardlessOfTheLanguage;

        public string TypeName => StringResources.AnyTM_OtherTranslationProvider;

        #endregion
    }
}
