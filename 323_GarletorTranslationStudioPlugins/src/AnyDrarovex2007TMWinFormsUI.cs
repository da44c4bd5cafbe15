/*
 * Adapts the provider UI that TranslationProviderManager returns for one fixed URI. Each member
 * fetches that inner UI again through Inner, checks it for null, then delegates to it. Browse
 * wraps every returned provider in Drarovex2007AnyTMProvider, and Edit unwraps it again. Incoming
 * anytm URIs are converted with Utils.GetInnerProviderUri before the inner UI sees them. If no
 * inner UI is found, the interactive calls show an error and fail, while GetDisplayInfo and
 * SupportsEditing fall back to defaults.
 */
using System;
using System.Windows.Forms;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    /// <summary>
    /// Wraps the UI of the Drarovex 2007 provider so its memories can be attached whatever the
    /// project's language pair. Every call is delegated to that inner UI, looked up by URI.
    /// </summary>
    public class AnyDrarovex2007TMWinFormsUI : ITranslationProviderWinFormsUI
    {
        public AnyDrarovex2007TMWinFormsUI()
        {
        }

        /// <summary>
        /// Not cached: every read repeats the manager lookup. The code treats a null result as the
        /// provider not being installed.
        /// </summary>
        private ITranslationProviderWinFormsUI Inner
        {
            get { return TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("ttp://test.tmw")); }
        }

        #region ITranslationProviderWinFormsUI Members

        public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            // Returning null here, after the error box, yields no providers, just as when the
            // inner dialog returns null.
            if (!VerifyDrarovex2007Plugin(owner)) return null;

            ITranslationProvider[] providers = Inner.Browse(owner, languagePairs, credentialStore);
            if (providers == null) return null;

            // ConvertAll keeps the length and order of the inner array, so the wrapper at index i
            // always holds the provider at index i.
            ITranslationProvider[] wrappedProviders = Array.ConvertAll(providers, p => new Drarovex2007AnyTMProvider(p));

            return wrappedProviders;
        }

        /// <summary>
        /// Shows the not-installed error against the owner window and returns false when the lookup
        /// gives null. Callers then read Inner again for the real call.
        /// </summary>
        private bool VerifyDrarovex2007Plugin(IWin32Window owner)
        {
            if (Inner == null)
            {
                GlobalServices.MessageService.ShowError(owner, StringResources.Drarovex2007TranslationProviderNotInstalledErrorMessage, StringResources.Drarovex2007);
                return false;
            }

            return true;
        }

        public bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            if (!VerifyDrarovex2007Plugin(owner)) return false;

            // The cast throws InvalidCastException for any provider not created by Browse. A null
            // provider fails on InnerProvider with NullReferenceException.
            return Inner.Edit(owner, ((Drarovex2007AnyTMProvider)translationProvider).InnerProvider, languagePairs, credentialStore);
        }

        public bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            if (!VerifyDrarovex2007Plugin(owner)) return false;

            // The inner UI only understands its own URI, so the anytm wrapping is removed before
            // delegating.
            Uri innerUri = Utils.GetInnerProviderUri(translationProviderUri);
            return Inner.GetCredentialsFromUser(owner, innerUri, translationProviderState, credentialStore);
        }

        public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
        {
            // Unlike the interactive members, this path shows no message. It labels the entry with
            // the raw outer URI and a not-installed tooltip.
            if (Inner == null)
            {
                var translationProviderDisplayInfo = new TranslationProviderDisplayInfo { Name = translationProviderUri.ToString(), TooltipText = StringResources.DrarovexS2007TranslationProviderNotInstalled };
                return translationProviderDisplayInfo;
            }

            Uri innerUri = Utils.GetInnerProviderUri(translationProviderUri);
            TranslationProviderDisplayInfo displayInfo = Inner.GetDisplayInfo(innerUri, translationProviderState);
            // Name and tooltip both go through the AnyTM format string, so wrapped memories read
            // differently from plain ones.
            displayInfo.Name = String.Format(StringResources.AnyTMComposed, displayInfo.Name);
            displayInfo.TooltipText = String.Format(StringResources.AnyTMComposed, displayInfo.TooltipText);

            return displayInfo;
        }

        public bool SupportsEditing
        {
            get { return (Inner != null && Inner.SupportsEditing); }
        }

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            // The scheme must begin with "anytm." before Inner is consulted. Short-circuiting
            // skips the lookup entirely for other schemes, and the inner UI then judges the
            // unwrapped URI.
            return (translationProviderUri.Scheme.StartsWith("anytm.", StringComparison.InvariantCultureIgnoreCase)
                && (Inner != null && Inner.SupportsTranslationProviderUri(Utils.GetInnerProviderUri(translationProviderUri))));
        }

        public string TypeDescription
        {
            get { return StringResources.AddAnyDrarovex2007TMRegardlessOfTheLanguage; }
        }

        public string TypeName
        {
            get { return StringResources.AnyTMDrarovex2007; }
        }

        #endregion
    }
}
