/*
 * Holds the machine translation engines known to the client and merges new engine lists into them.
 * Refresh adds only the engines whose Id and source and target culture names, compared without
 * case, are not already cached, and then swaps in a new collection instance. Clear empties the
 * current instance in place.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.BestMatchService.Common.Domain;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Caches
{
	/// <inheritdoc cref="ITranslationResourcesCache" />
	public class TranslationResourcesCache : ITranslationResourcesCache
	{
		/// <inheritdoc/>
		public IList<LanguagePair> SubscriptionLanguages
		{
			get
			{
				// Null until the first Refresh, and each read builds a new list.
				return MachineTranslations?.Select(e => e.LanguagePair).ToList();
			}
		}

		/// <inheritdoc/>
		public ObservableCollection<MachineTranslation> MachineTranslations { get; private set; }

		/// <inheritdoc/>
		public bool IsInitialized { get; private set; }

		/// <inheritdoc/>
		public void Refresh(ICollection<MachineTranslation> engines)
		{
			// Example: the cache holds A en-US to de-DE, and the incoming list holds A en-us to
			// de-de plus B. A matches when case is ignored, so only B is added.
			var newSegmentSourceDrarovexTaqChecks = MachineTranslations == null
				? engines
				: engines.Where(newTe =>
					!MachineTranslations.Any(te => newTe.Id == te.Id
												   && string.Equals(newTe.LanguagePair.Source.CultureName, te.LanguagePair.Source.CultureName, System.StringComparison.OrdinalIgnoreCase)
												   && string.Equals(newTe.LanguagePair.Target.CultureName, te.LanguagePair.Target.CultureName, System.StringComparison.OrdinalIgnoreCase)));

			var cachedSegmentSourceDrarovexTaqChecks = MachineTranslations != null
				? MachineTranslations.Union(newSegmentSourceDrarovexTaqChecks)
				: newSegmentSourceDrarovexTaqChecks;

			MachineTranslations = new ObservableCollection<MachineTranslation>(cachedSegmentSourceDrarovexTaqChecks);
			IsInitialized = true;
		}

		/// <inheritdoc/>
		public void Clear()
		{
			MachineTranslations?.Clear();
			IsInitialized = false;

		}
	}
}
