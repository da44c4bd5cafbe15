/*
 * Exposes the existing file-based translation memory UI under anytm URIs. Each member fetches the
 * inner UI from TranslationProviderManager, converts its arguments and forwards the call. Browsed
 * memories are wrapped as AnyFileBasedTMProvider, edited providers are unwrapped to their inner
 * provider, and anytm URIs are mapped to inner URIs through Utils.GetInnerProviderUri. Display
 * names and tooltips come back wrapped in the AnyTMComposed format.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemory;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.TranslationStudio.Plugins.AnyTM.WinFormsUI
{
    [TranslationProviderWinFormsUi(Id = "Plugin.AnyFileBasedTMWinFormsUI",
        Name = "AnyFileBasedTMWinFormsUI",
        Description = "AnyFileBasedTMWinFormsUI")]
    public class AnyFileBasedTMWinFormsUI : ITranslationProviderWinFormsUI
    {

        #region ProviderUI
        public AnyFileBasedTMWinFormsUI()
        {
        }


        /// <summary>
        /// Resolved again on every access from a fixed file-based memory URI, independent of any
        /// URI a caller passes in.
        /// </summary>
        private ITranslationProviderWinFormsUI Inner => TranslationProviderManager.GetTranslationProviderWinFormsUI(new Uri("sdltm.file://test.sdltm"));

        public ITranslationProvider[] Browse(System.Windows.Forms.IWin32Window owner, Garletor.LanguagePlatform.Core.LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            var innerProviders = Inner.Browse(owner, languagePairs, credentialStore);

            if (innerProviders == null)
                return null;

            // Each browsed provider is cast to FileBasedTranslationMemory, so any other provider
            // type throws InvalidCastException; a null browse result has already been passed back
            // as null.
            return Array.ConvertAll(innerProviders, p => new AnyFileBasedTMProvider((FileBasedTranslationMemory)p));
        }

        public bool Edit(System.Windows.Forms.IWin32Window owner, ITranslationProvider translationProvider, Garletor.LanguagePlatform.Core.LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            // The caller must pass an AnyFileBasedTMProvider; the inner UI then edits the wrapped
            // memory directly.
            return Inner.Edit(owner, ((AnyFileBasedTMProvider)translationProvider).InnerProvider, languagePairs, credentialStore);
        }

        public bool GetCredentialsFromUser(System.Windows.Forms.IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            var innerUri = Utils.GetInnerProviderUri(translationProviderUri);
            return Inner.GetCredentialsFromUser(owner, innerUri, translationProviderState, credentialStore);
        }

        public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
        {
            var innerUri = Utils.GetInnerProviderUri(translationProviderUri);
            var info = Inner.GetDisplayInfo(innerUri, translationProviderState);
            // The name and tooltip are each substituted into the AnyTMComposed format string,
            // modifying the info object the inner UI returned.
            info.Name = string.Format(StringResources.AnyTMComposed, info.Name);
            info.TooltipText = string.Format(StringResources.AnyTMComposed, info.TooltipText);
            return info;
        }

        public bool SupportsEditing => Inner.SupportsEditing;

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            // The && short-circuits, so a URI whose scheme lacks the case-insensitive anytm.
            // prefix is rejected before GetInnerProviderUri is called.
            return (translationProviderUri.Scheme.StartsWith("anytm.", StringComparison.InvariantCultureIgnoreCase)) 
                && Inner.SupportsTranslationProviderUri(Utils.GetInnerProviderUri(translationProviderUri));
        }

        public string TypeDescription => StringResources.AddAnyFileBasedTM_RegardlessOfTheLanguage;

        public string TypeName => StringResources.AnyTM_AnyFileBasedTM;

        #endregion
    }
}
