using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.Core;
using Garletor.TranslationStudio.Plugins.AnyTM.CloudBased;
using Garletor.TranslationStudio.Plugins.AnyTM.ServerBased;

namespace Garletor.TranslationStudio.Plugins.AnyTM.WinFormsUI
{
	/// <summary>
	/// The WinFormsUI class for the composite translation memory plugin.
	/// This class is instantiated on demand by the UI framework.
	/// It ties itself to the ITranslationProviderWinFormsUI through the attribute.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[TranslationProviderWinFormsUi(Id = "Plugin.AnyCloudBasedResourcesWinFormsUI",
	                Name = "AnyCloudBasedResourcesWinFormsUI",
	                Description = "AnyCloudBasedResourcesWinFormsUI")]
	class CloudBasedResourcesWinFormsUI : ITranslationProviderWinFormsUI
	{
	    #region ITranslationProviderWinFormsUI Members

	    /// <summary>
	    /// The inner UI is looked up by a fixed "languagecloud" URI on every access.
	    /// </summary>
	    private ITranslationProviderWinFormsUI Inner =>
	        TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("languagecloud://localhost"));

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
			// Passing null language pairs lets the inner browser list every resource regardless of
			// language.
			var wrappedProvider = Inner.Browse(owner, null, credentialStore);
			// A null or empty result means nothing was picked, so no provider is created.
			if (wrappedProvider == null || wrappedProvider.Length == 0)
			{
				return null;
			}
			// Only the first returned provider is wrapped; any others are ignored.
			var cloudProvider = wrappedProvider[0] as Garletor.BestMatchService.TranslationProvider.LanguageCloudTranslationProvider;
			using (var dlg = new AnyServerBasedTMSettingsDialog())
			{
				dlg.LanguagePairUsage = ServerBasedTMLanguagePairUsage.OnlyCompatibleLanguagePairs;
				// The cast above yields null for any other provider type, and this line would then
				// throw a NullReferenceException.
				dlg.AvailableLanguagePairs = cloudProvider.SupportedLanguageDirections.ToList();

				if (dlg.ShowDialog(owner) != DialogResult.OK)
				{
					// Cancelling the settings dialog abandons the selection and creates no
					// provider.
					return null;
				}
				var settings = new AnyServerBasedTMProviderSettings
					               {
						               LanguagePairUsage = dlg.LanguagePairUsage,
						               StopSearchingWhenResultsFound = dlg.StopSearchingWhenResultsFound
					               };

				if (dlg.LanguagePairUsage == ServerBasedTMLanguagePairUsage.SpecificLanguagePairs)
				{
					settings.LanguagePairs = dlg.SelectedLanguagePairs;
				}
				// The result always holds exactly one wrapped provider.
				return new ITranslationProvider[] { new CloudBasedResourcesProvider(cloudProvider, settings) };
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
			// The cast throws if the provider passed in was not created by this UI.
			CloudBasedResourcesProvider provider = (CloudBasedResourcesProvider)translationProvider;
			using (var dlg = new AnyServerBasedTMSettingsDialog())
			{
				dlg.LanguagePairUsage = provider.Settings.LanguagePairUsage;
				dlg.StopSearchingWhenResultsFound = provider.Settings.StopSearchingWhenResultsFound;
				// Available directions come from the wrapper itself rather than the inner
				// resource.
				dlg.AvailableLanguagePairs = provider.SupportedLanguageDirections.ToList();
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
				if (dlg.LanguagePairUsage == ServerBasedTMLanguagePairUsage.SpecificLanguagePairs)
				{
					provider.Settings.LanguagePairs = dlg.SelectedLanguagePairs;
				}
				else
				{
					// Clearing the list outside the specific-pairs mode keeps stale selections
					// from being serialized with the settings.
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
			innerProviderInfo.Name = String.Format(StringResources.AnyTMComposed, innerProviderInfo.Name);
			AnyServerBasedTMProviderSettings anyTmSettings = AnyServerBasedTMProviderSettings.Deserialize(
				translationProviderState);
			// The tooltip adds the language-pair mode, so settings state must deserialize as
			// AnyServerBasedTMProviderSettings.
			innerProviderInfo.TooltipText = String.Format(StringResources.AnyTMComposed2,
				innerProviderInfo.TooltipText, anyTmSettings.GetDisplayString());
			return innerProviderInfo;
		}

        public bool SupportsEditing => Inner.SupportsEditing;

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			return translationProviderUri.Scheme.StartsWith("anytm.",
				StringComparison.InvariantCultureIgnoreCase)
				&& Inner.SupportsTranslationProviderUri(Utils.GetInnerProviderUri(translationProviderUri));
		}

        public string TypeDescription => StringResources.AddAnyCloudBasedResourcesRegardlessOfTheLanguage;

        public string TypeName => StringResources.AnyTM_AnyCloudBasedResources;

        #endregion
	}
}
