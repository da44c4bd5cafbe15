/*
 * Holds the details of a translation model: its id, name, source and target cultures, optional
 * date, sample count, version and alignable corpus ids. The constructor checks its arguments
 * before storing them, so every instance has a positive id, a non-blank name, non-null cultures
 * and corpus ids, and a non-negative version.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
    public class TranslationModelDetail
    {
        public TranslationModelDetail
        (
            int modelId,
            string name,
            CultureCode sourceCulture,
            CultureCode targetCulture,
            DateTime? modelDate,
            int sampleCount,
            int version,
            IEnumerable<AlignableCorpusId> alignableCorpusIds
        )
        {
            if (modelId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(modelId));
            }

            // A null, empty or whitespace-only name is reported as ArgumentNullException.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            // Zero is a valid version; only negative values are rejected.
            if (version < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(version));
            }

            SourceCulture = sourceCulture ?? throw new ArgumentNullException(nameof(sourceCulture));
            TargetCulture = targetCulture ?? throw new ArgumentNullException(nameof(targetCulture));

            ModelDate = modelDate;
            // An empty sequence is accepted; only null is rejected.
            AlignableCorpusIds = alignableCorpusIds ?? throw new ArgumentNullException(nameof(alignableCorpusIds));

            ModelId = modelId;
            Name = name;
            // The sample count is not checked, so zero or negative counts are stored as given.
            SampleCount = sampleCount;
            Version = version;
        }

        public int ModelId { get; }
        public string Name { get; }
        public CultureCode SourceCulture { get; }
        public CultureCode TargetCulture { get; }
        public DateTime? ModelDate { get; }
        public int SampleCount { get; }
        public int Version { get; }
        public IEnumerable<AlignableCorpusId> AlignableCorpusIds { get; }
    }
}
