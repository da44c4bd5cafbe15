/*
 * Supplies the dialogs that add and edit server-based translation memories wrapped with
 * language-pair usage settings. Browse gets memories from the host's server TM UI, shows a
 * settings dialog for each one and wraps each memory with its answers in an
 * AnyServerBasedTMProvider. Edit runs the same dialog on an existing wrapper and writes the
 * answers back into its Settings object. The credential, display-info and URI checks reduce the
 * wrapper URI to the inner provider's URI and delegate to the inner UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.Core;
using Garletor.TranslationStudio.Plugins.AnyTM.ServerBased;

namespace Garletor.TranslationStudio.Plugins.AnyTM.WinFormsUI
{
	/// <summary>
	/// The WinFormsUI class for the composite translation memory plugin.
	/// This class is instantiated on demand by the UI framework.
	/// It ties itself to the ITranslationProviderWinFormsUI through the attribute.
	/// </summary>
	[TranslationProviderWinFormsUi(Id = "Plugin.AnyTMWinFormsUI.Server",
		Name = "AnyTMWinFormsUI.Server",
		Description = "AnyTMWinFormsUI.Server")]
	public class AnyServerBasedTMWinFormsUI: ITranslationProviderWinFormsUI
	{
	    #region ITranslationProviderWinFormsUI Members
	    /// <summary>
	    /// The inner UI is looked up again on each access, using a fixed server TM URI to find that
	    /// provider type's UI.
	    /// </summary>
	    private ITranslationProviderWinFormsUI Inner =>
	        TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("sdltm.http://localhost"));

	    public ITranslationProvider[] Browse(IWin32Window owner,
			LanguagePair[] languagePairs,
			ITranslationProviderCredentialStore credentialStore)
		{
			// The caller's language pairs are not passed on, because the inner Browse receives
			// null instead.
			var providersToWrap = Inner.Browse(owner, null, credentialStore);
			if (providersToWrap == null)
			{
				return null;
			}
			List<AnyServerBasedTMProvider> result = new List<AnyServerBasedTMProvider>();
			// Each returned provider is cast to ServerBasedTranslationMemory. Cancelling the
			// dialog for any one of them discards every memory wrapped so far and returns null.
			foreach (ServerBasedTranslationMemory provider in providersToWrap)
			{
				using (var dlg = new AnyServerBasedTMSettingsDialog())
				{
					dlg.LanguagePairUsage = ServerBasedTMLanguagePairUsage.OnlyCompatibleLanguagePairs;
					dlg.AvailableLanguagePairs = provider.SupportedLanguageDirections.ToList();

					if (dlg.ShowDialog(owner) != DialogResult.OK)
					{
						return null;
					}
					var settings = new AnyServerBasedTMProviderSettings
					{
						LanguagePairUsage = dlg.LanguagePairUsage,
						StopSearchingWhenResultsFound = dlg.StopSearchingWhenResultsFound
					};

					// LanguagePairs is set only for specific-pair usage, so it stays null in the
					// settings for the other usages.
					if (dlg.LanguagePairUsage == ServerBasedTMLanguagePairUsage.SpecificLanguagePairs)
					{
						settings.LanguagePairs = dlg.SelectedLanguagePairs;
					}
					result.Add(new AnyServerBasedTMProvider(provider, settings));
				}
			}
            return result.ToArray();
		}

		public bool Edit(IWin32Window owner,
			ITranslationProvider translationProvider,
			LanguagePair[] languagePairs,
			ITranslationProviderCredentialStore credentialStore)
		{
			AnyServerBasedTMProvider provider = (AnyServerBasedTMProvider)translationProvider;
			using (var dlg = new AnyServerBasedTMSettingsDialog())
			{
				// Changes are written into the provider's existing Settings instance rather than a
				// new provider.
				var settings = provider.Settings;
				dlg.LanguagePairUsage = settings.LanguagePairUsage;
				dlg.StopSearchingWhenResultsFound = settings.StopSearchingWhenResultsFound;
				dlg.AvailableLanguagePairs = provider.InnerTm.SupportedLanguageDirections.ToList();
				if (provider.Settings.LanguagePairs != null)
				{
					dlg.SelectedLanguagePairs = provider.Settings.LanguagePairs;
				}

				if (dlg.ShowDialog(owner) != DialogResult.OK)
				{
					return false;
				}
				provider.Settings.LanguagePairUsage = dlg.LanguagePairUsage;
				provider.Settings.StopSearchingWhenResultsFound = dlg.StopSearchingWhenResultsFound;
				// Clearing LanguagePairs for the other usages keeps earlier selections out of the
				// serialized state.
				if (dlg.LanguagePairUsage == ServerBasedTMLanguagePairUsage.SpecificLanguagePairs)
				{
					provider.Settings.LanguagePairs = dlg.SelectedLanguagePairs;
				}
				else
				{
					provider.Settings.LanguagePairs = null;
				}
				return true;
			}
		}

		public bool GetCredentialsFromUser(IWin32Window owner,
			Uri translationProviderUri,
			string translationProviderState,
			ITranslationProviderCredentialStore credentialStore)
		{
			var innerUri = Utils.GetInnerProviderUri(translationProviderUri);
            var innerProvider = TranslationProviderManager.GetTranslationProviderWinFormsUI(innerUri);
            return innerProvider.GetCredentialsFromUser(owner, innerUri,
				translationProviderState, credentialStore);
		}

		public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
		{
			var innerUri = Utils.GetInnerProviderUri(translationProviderUri);
            var innerProvider = TranslationProviderManager.GetTranslationProviderWinFormsUI(innerUri);
            TranslationProviderDisplayInfo innerProviderInfo = innerProvider.GetDisplayInfo(innerUri,
				translationProviderState);
			// The inner name is wrapped with the AnyTMComposed format. The tooltip adds
			// GetDisplayString from settings read out of the same state string, so a null state
			// shows the compatible-pairs text.
			innerProviderInfo.Name = String.Format(StringResources.AnyTMComposed, innerProviderInfo.Name);
			AnyServerBasedTMProviderSettings anyTmSettings = AnyServerBasedTMProviderSettings.Deserialize(
				translationProviderState);
			innerProviderInfo.TooltipText = String.Format(StringResources.AnyTMComposed2,
				innerProviderInfo.TooltipText, anyTmSettings.GetDisplayString());
			return innerProviderInfo;
		}

        public bool SupportsEditing => Inner.SupportsEditing;

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			// A URI qualifies only if its scheme starts with "anytm." (ignoring case) and the
			// inner server UI also accepts the unwrapped URI.
			return translationProviderUri.Scheme.StartsWith("anytm.",
				StringComparison.InvariantCultureIgnoreCase)
				&& Inner.SupportsTranslationProviderUri(Utils.GetInnerProviderUri(translationProviderUri));
		}

        public string TypeDescription => StringResources.AddAnyServerBasedTMRegardlessOfTheLanguage;

        public string TypeName => StringResources.AnyTM_AnyServerBasedTM;

        #endregion
    }
}
