/*
 * Supplies the desktop UI for the wrapping provider by forwarding each call to the UI registered
 * for an inner provider URI, looked up again on every read of Inner. Browse wraps each provider
 * the inner UI returns, and Edit unwraps the provider before handing it on. The URI-based calls
 * map the outer URI to the inner one first. When no inner UI is found, the interactive calls show
 * an error and return null or false. Display info then falls back to the raw URI and a
 * not-installed tooltip.
 */
using System;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;
using Garletor.LanguagePlatform.Core;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Plugins.AnyTM.WinFormsUI
{
    public class AnyDrarovex2007TMWinFormsUI : ITranslationProviderWinFormsUI
    {
        public AnyDrarovex2007TMWinFormsUI()
        {
        }

        private ITranslationProviderWinFormsUI Inner
        {
            get
            {
                // Queried anew on each read, so a method that reads Inner several times does
                // several lookups; it may return null.
                return TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("ttp://test.tmw"));
            }
        }

        #region ITranslationProviderWinFormsUI implementation

        public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            if (!VerifyDrarovex2007Plugin(owner))
                return null;

            var innerProviders = Inner.Browse(owner, languagePairs, credentialStore);

            if (innerProviders == null)
                return null;

            // Each inner provider is wrapped one to one, keeping the array order.
            return Array.ConvertAll(innerProviders, p => { return new Drarovex2007AnyTMProvider(p); });
        }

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
            if (!VerifyDrarovex2007Plugin(owner))
                return false;

            // The cast throws InvalidCastException for any provider that is not a
            // Drarovex2007AnyTMProvider; the inner UI edits the wrapped provider.
            return Inner.Edit(owner, ((Drarovex2007AnyTMProvider)translationProvider).InnerProvider, languagePairs, credentialStore);
        }

        public bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            if (!VerifyDrarovex2007Plugin(owner))
                return false;

            // Stored URIs belong to the wrapper, so they are mapped to the inner URI before the
            // inner UI sees them.
            var innerProviderUri = Utils.GetInnerProviderUri(translationProviderUri);
            return Inner.GetCredentialsFromUser(owner, innerProviderUri, translationProviderState, credentialStore);
        }

        public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
        {
            if (Inner == null)
            {
                return new TranslationProviderDisplayInfo()
                {
                    Name = translationProviderUri.ToString(),
                    TooltipText = StringResources.DrarovexS2007TranslationProviderNotInstalled
                };
            }

            var innerProviderUri = Utils.GetInnerProviderUri(translationProviderUri);
            var innerDisplayInfo = Inner.GetDisplayInfo(innerProviderUri, translationProviderState);
            // Name and tooltip are both passed through the same composed format string around the
            // inner text.
            innerDisplayInfo.Name = string.Format(StringResources.AnyTMComposed, innerDisplayInfo.Name);
            innerDisplayInfo.TooltipText = string.Format(StringResources.AnyTMComposed, innerDisplayInfo.TooltipText);
            return innerDisplayInfo;
        }

        public bool SupportsEditing
        {
            get { return Inner != null && Inner.SupportsEditing; }
        }

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            // Accepts schemes starting with anytm. in any case, then needs an inner UI that
            // accepts the mapped URI. Short-circuiting skips Utils when the scheme fails or no
            // inner UI exists.
            return translationProviderUri.Scheme.StartsWith("anytm.", StringComparison.InvariantCultureIgnoreCase)
                && Inner != null
                && Inner.SupportsTranslationProviderUri(Utils.GetInnerProviderUri(translationProviderUri));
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
