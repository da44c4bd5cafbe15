/*
 * Holds the source and target key sets for one translation-unit matrix request. Both sets are
 * required.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Core.FineGrainedAlignment.Model
{
    public class TranslationModelTuMatrixRequest
    {
        public TranslationModelTuMatrixRequest(HashSet<int> sourceKeys, HashSet<int> targetKeys)
        {
            // The sets are stored as given, without copying. This lets PairIdTokenMap keep adding
            // ids to them after construction.
            SourceKeys = sourceKeys ?? throw new ArgumentNullException("sourceKeys");
            TargetKeys = targetKeys ?? throw new ArgumentNullException("targetKeys");
        }

        public HashSet<int> SourceKeys { get; }

        public HashSet<int> TargetKeys { get; }
    }
}
