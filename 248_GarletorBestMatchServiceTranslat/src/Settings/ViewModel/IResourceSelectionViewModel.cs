/*
 * Contract for a resource selection view model: Load takes provider settings and language pairs,
 * Save takes a message service and returns a bool.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider.Settings.ViewModel
{
    public interface IResourceSelectionViewModel
    {
        string ResourceName { get; }

        BestMatchServiceProviderSettings Settings { get; }

        void Load(BestMatchServiceProviderSettings settings, IEnumerable<LanguagePair> languagePairs);

        bool Save(IMessageService messageService);
    }
}
