/*
 * Extends the read-only alignment storage contract with per-TM writes for fine-grained alignment
 * data, the aligner definition and the alignment-enabled flag.
 */
using Garletor.Core.FineGrainedAlignment;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
    internal interface IAlignableStorageAsync : IReadOnlyAlignableStorageAsync
    {
        Task ClearAlignmentDataAsync(int tmId);

        Task SetAlignerDefinitionAsync(int tmId, AlignerDefinition definition);

        /// <summary>
        /// Takes a batch for one TM and returns an array of flags.
        /// </summary>
        Task<bool[]> UpdateTuAlignmentDataAsync(List<TuAlignmentDataInternal> tuAlignmentDatas, int tmId);

        Task PrepareForModelBuildAsync(int tmId);

        Task SetIsAlignmentEnabledAsync(int tmId, bool enabled);

    }
}
