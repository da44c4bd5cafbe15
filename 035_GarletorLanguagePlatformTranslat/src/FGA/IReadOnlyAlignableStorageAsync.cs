/*
 * Declares asynchronous queries, on top of the general read-only storage contract, that count and
 * fetch a TM's translation units relative to an alignment model date.
 */
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
    internal interface IReadOnlyAlignableStorageAsync : IReadOnlyStorageAsync
    {
        Task<int> GetPostdatedTranslationUnitCountAsync(int tmId, DateTime modelDate);

        Task<int> GetAlignedPredatedTranslationUnitCountAsync(int tmId, DateTime modelDate);

        /// <summary>
        /// The model date is nullable here, unlike in the neighbouring count queries.
        /// </summary>
        Task<int> GetUnalignedCountAsync(int tmId, DateTime? modelDate);

        Task<AlignerDefinition> GetAlignerDefinitionAsync(int tmId);

        Task<int> GetPairCountAsync(int tmId);

        Task<List<TranslationUnit>> GetAlignableTusAsync(int tmId, HashSet<int> tuIds);

        /// <summary>
        /// Results are paged by startAfter and count, and two flags narrow which units are
        /// returned.
        /// </summary>
        Task<List<TranslationUnit>> GetAlignableTusAsync(int tmId, int startAfter, int count, bool unalignedOnly, bool unalignedOrPostdated);

        Task<List<(int tuid, DateTime modeldate)>> GetAlignmentTimestampsAsync(int tmId, HashSet<int> tuIds);

        /// <summary>
        /// Paged variant that returns pairs of TU id and model date.
        /// </summary>
        Task<List<(int tuid, DateTime modeldate)>> GetAlignmentTimestampsAsync(int tmId, int startAfter, int count, DateTime modelDate);
    }
}
