/*
 * Lets the user pick any registered provider UI through ProviderSelectionDialog, then wraps the
 * providers it browses in GenericAnyTMProvider. Later calls recover the inner provider or inner
 * URI, look up its own UI through TranslationProviderManager, and delegate to it. Display text is
 * passed through the AnyTM format. SupportsTranslationProviderUri accepts anytm-prefixed URIs that
 * neither the file-based nor the server-based AnyTM UI accepts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    [TranslationProviderWinFormsUi(Id = "Plugin.AnyTMWinFormsUI.Other",
                                   Name = "AnyTMWinFormsUI.Other", 
                                   Description = "AnyTMWinFormsUI.Other")]
    public class OtherProviderWinFormsUI : ITranslationProviderWinFormsUI
    {
        public OtherProviderWinFormsUI()
        {
        }

        #region ITranslationProviderWinFormsUI Members

        public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            // The using block disposes the dialog on every path out of Browse, including the early
            // null returns.
            using (ProviderSelectionDialog dialog = new ProviderSelectionDialog())
            {
                // Any result other than OK, such as Cancel, counts as no selection.
                if (dialog.ShowDialog(owner) != DialogResult.OK) return null;

                // The language pairs reach the chosen UI unchanged. If that UI returns null,
                // nothing is wrapped.
                ITranslationProvider[] providers = dialog.SelectedTranslationProviderWinformsUI.Browse(owner, languagePairs, credentialStore);
                if (providers == null) return null;

                ITranslationProvider[] wrappedProviders = Array.ConvertAll(providers, p => new GenericAnyTMProvider(p));

                return wrappedProviders;
            }
        }

        public bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            // Throws InvalidCastException unless the provider came from Browse as a
            // GenericAnyTMProvider.
            ITranslationProvider innerProvider = ((GenericAnyTMProvider)translationProvider).InnerProvider;
            // The lookup uses the inner provider's own Uri, which already lacks the anytm
            // wrapping, so no conversion is needed here.
            ITranslationProviderWinFormsUI ui = TranslationProviderManager.GetTranslationProviderWinFormsUI(innerProvider.Uri);
            if (ui == null) return false;

            // SupportsEditing on this class is always true, so the real settings check happens
            // here per provider, with an error box shown before returning false.
            if (!ui.SupportsEditing)
            {
                GlobalServices.MessageService.ShowError(owner, StringResources.ThisTranslationProviderDoesNotHaveAnySettings, StringResources.Error);
                return false;
            }

            return ui.Edit(owner, innerProvider, languagePairs, credentialStore);
        }

        /// <summary>
        /// Builds the cross product of specific cultures for each pair, in pair, source, target
        /// order. Example: a source with 2 specific cultures and a target with 3 give 6 pairs.
        /// Duplicates across input pairs are kept. A null array throws in the foreach.
        /// </summary>
        private LanguagePair[] ExpandLanguagePairs(LanguagePair[] languagePairs)
        {
            List<LanguagePair> pairs = new List<LanguagePair>();
            foreach (LanguagePair pair in languagePairs)
            {
                foreach (var sourceCulture in Utils.GetSpecificCultures(pair.SourceCulture))
                {
                    foreach (var targetCulture in Utils.GetSpecificCultures(pair.TargetCulture))
                    {
                        pairs.Add(new LanguagePair(sourceCulture, targetCulture));
                    }
                }
            }

            return pairs.ToArray();
        }

        public bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            // Credentials belong to the inner provider, so both the UI lookup and the delegated
            // call use the unwrapped URI.
            Uri innerUri = Utils.GetInnerProviderUri(translationProviderUri);
            ITranslationProviderWinFormsUI ui = TranslationProviderManager.GetTranslationProviderWinFormsUI(innerUri);
            if (ui == null)
                return false;

            return ui.GetCredentialsFromUser(owner, innerUri, translationProviderState, credentialStore);
        }

        public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
        {
            Uri innerUri = Utils.GetInnerProviderUri(translationProviderUri);
            ITranslationProviderWinFormsUI ui = TranslationProviderManager.GetTranslationProviderWinFormsUI(innerUri);
            // With no UI for the inner URI, the name falls back to the full outer URI and the
            // tooltip stays null. String.Format renders that null as an empty string.
            TranslationProviderDisplayInfo displayInfo = (ui == null) ? new TranslationProviderDisplayInfo { Name = translationProviderUri.ToString() } : ui.GetDisplayInfo(innerUri, translationProviderState);
            displayInfo.Name = String.Format(StringResources.AnyTMComposed, displayInfo.Name);
            displayInfo.TooltipText = String.Format(StringResources.AnyTMComposed, displayInfo.TooltipText);

            return displayInfo;
        }

        public bool SupportsEditing
        {
            // Always true so the Settings action is offered. Edit decides per inner provider and
            // reports when there is nothing to edit.
            get { return true; }
        }

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            // New sibling UI instances are created on each call. Excluding the URIs they accept
            // keeps this catch-all from claiming file-based or server-based AnyTM memories.
            return (translationProviderUri.Scheme.StartsWith("anytm.", StringComparison.InvariantCultureIgnoreCase)
                && !new AnyFileBasedTMWinFormsUI().SupportsTranslationProviderUri(translationProviderUri)
                && !new AnyServerBasedTMWinFormsUI().SupportsTranslationProviderUri(translationProviderUri));
        }

        public string TypeDescription
        {
            get { return StringResources.AddAnyOtherTranslationProviderRegardlessOfTheLanguage; }
        }

        public string TypeName
        {
            get { return StringResources.AnyTM_OtherTranslationProvider; }
        }

        #endregion
    }
}
