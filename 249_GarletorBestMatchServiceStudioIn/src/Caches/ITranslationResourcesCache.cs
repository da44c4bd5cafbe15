/*
 * Declares a cache of the subscription's language pairs and machine translation engines, with an
 * initialized flag, a refresh from a given engine collection, and a clear.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.BestMatchService.Common.Domain;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Caches
{
    public interface ITranslationResourcesCache
    {
        IList<LanguagePair> SubscriptionLanguages { get; }
        /// <summary>
        /// An ObservableCollection raises CollectionChanged, so bound lists follow its changes.
        /// </summary>
        ObservableCollection<MachineTranslation> MachineTranslations { get; }
        bool IsInitialized { get; }
        void Refresh(ICollection<MachineTranslation> engines);

        void Clear();

    }
}
