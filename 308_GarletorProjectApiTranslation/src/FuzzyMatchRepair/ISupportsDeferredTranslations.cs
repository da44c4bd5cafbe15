/*
 * Declares an internal contract with one method that takes a list of deferred translation data.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.Translation.FuzzyMatchRepair
{
    internal interface ISupportsDeferredTranslations
    {
        /// <summary>
        /// Returns nothing, so any result must reach the caller through the passed list or other
        /// state.
        /// </summary>
        void GetDeferredTranslations(List<DeferredTranslationData> deferredTranslationData);
    }
}
