/*
 * Filters the penalties in core search settings and turns the ones that remain into RestPenalty
 * objects for the TM service, keeping Malus and the penalty type as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Helpers
{
    public static class TMServiceSearchSettingsScrubber
    {
        /// <summary>
        /// This penalty type survives scrubbing only when the caller says the language is Asian.
        /// </summary>
        private static readonly PenaltyType asianOnlyPenalty = (PenaltyType)10;

        /// <summary>
        /// Penalty types in this list are always dropped, whatever the language.
        /// </summary>
        private static readonly List<PenaltyType> tuPenaltiesToRemove = new List<PenaltyType>
        {
            (PenaltyType)17,
            (PenaltyType)15,
            (PenaltyType)12,
            (PenaltyType)11,
            (PenaltyType)16,
            (PenaltyType)14,
            (PenaltyType)13
        };

        public static List<RestPenalty> ScrubPenalties(SearchSettings coreSettings, bool isAsianLanguage)
        {
            // Settings without penalties yield an empty list rather than throwing.
            if (coreSettings.Penalties == null)
            {
                return new List<RestPenalty>();
            }

            // Example: penalties of types 10 and 17 with isAsianLanguage false are both dropped;
            // with true, type 10 is kept, while 17 is still dropped. ToString gives the enum
            // member name, or the number if it is undefined.
            return coreSettings.Penalties.Where(p => (p.PenaltyType != asianOnlyPenalty || isAsianLanguage) && !tuPenaltiesToRemove.Contains(p.PenaltyType)).Select(p => new RestPenalty
            {
                Malus = p.Malus,
                PenaltyType = p.PenaltyType.ToString()
            }).ToList();
        }
    }
}
