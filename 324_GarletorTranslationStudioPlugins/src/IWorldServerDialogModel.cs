/*
 * Declares the state a WorldServer dialog model exposes: server accounts, language pairs,
 * providers and a credential store, and it signals changes through the inherited
 * INotifyPropertyChanged event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.Api;

namespace Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.UI
{
    internal interface IWorldServerDialogModel : INotifyPropertyChanged
    {
        IList<WorldServerAccount> Servers   { get; set; }

        IList<LanguagePair> LanguagePairs   { get; set; }

        IList<IWorldServerTranslationProvider> TranslationProviders { get; set; }

        /// <summary>
        /// Only a getter is declared, so callers cannot replace the store through this interface.
        /// </summary>
        ITranslationProviderCredentialStore CredentialStore { get; }

        void Connect(WorldServerAccount server);
    }
}
