using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Helpers
{
    /// <summary>
    /// There are things we need to do to the search settings before we send a search.
    /// </summary>
    internal class SearchSettingsScrubber
    {
        /// <summary>
        /// Penalty types the server cannot handle. Every type listed here is stripped from a search
        /// before it is sent.
        /// </summary>
        List<PenaltyType> _unsupportedPenalties = new List<PenaltyType> 
        { 
            PenaltyType.Hits
        };

        /// <summary>
        /// Changes the passed settings in place, so the caller's own object is modified.
        /// </summary>
        public void Scrub(SearchSettings settings)
        {
            // We still want to return MT results even in situations where they would not be returned by an off-line TM
            if (settings.MachineTranslationLookup == MachineTranslationLookupMode.AsFallback)
            {
                settings.MachineTranslationLookup = MachineTranslationLookupMode.Always;
            }

            ScrubPenalties(settings);
        }

        private void ScrubPenalties(SearchSettings settings)
        {
            // A null penalty list has nothing to strip and is left null.
            if (settings.Penalties != null)
            {
                // backwards iteration...otherwise we'd have to restart the loop every time we remove a penalty from the list
                for (int i = settings.Penalties.Count - 1; i >= 0 ; i--)
                {
                    PenaltyDefinition penalty = settings.Penalties[i];

                    // remove unsupported penalties

                    if (_unsupportedPenalties.Contains(penalty.PenaltyType))
                    {
                        // Every entry of an unsupported type is removed, so duplicates of that
                        // type all go.
                        settings.Penalties.RemoveAt(i);
                    }
                }
            }
        }
    }
}
