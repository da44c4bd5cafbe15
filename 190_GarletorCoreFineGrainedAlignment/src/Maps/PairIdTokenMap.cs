/*
 * Groups token ids by content pair, building one matrix request per pair with separate source and
 * target key sets. Callers feed ids through the two add methods, then read every accumulated
 * request at once.
 */
using System.Collections.Generic;
using Garletor.Core.FineGrainedAlignment.Model;

namespace Garletor.Core.FineGrainedAlignment.Maps
{
    internal class PairIdTokenMap
    {
        private Dictionary<AlignableContentPairId, TranslationModelTuMatrixRequest> Map { get; } = new Dictionary<AlignableContentPairId, TranslationModelTuMatrixRequest>();

        public void AddSourceTokenId(AlignableContentPairId pairId, int tokenId)
        {
            AddTokenId(pairId, tokenId, true);
        }

        public void AddTargetTokenId(AlignableContentPairId pairId, int tokenId)
        {
            AddTokenId(pairId, tokenId, false);
        }

        /// <summary>
        /// Returns the dictionary's live value view, not a copy. Requests or keys added later show
        /// up in it, and adding while it is being enumerated throws.
        /// </summary>
        public IReadOnlyCollection<TranslationModelTuMatrixRequest> GetMatrixRequestCollection()
        {
            return Map.Values;
        }

        private void AddTokenId(AlignableContentPairId pairId, int tokenId, bool isSource)
        {
            // Creates the request only on the first id seen for a pair, so each pair ends up with
            // exactly one request.
            if (!Map.ContainsKey(pairId))
            {
                Map[pairId] = new TranslationModelTuMatrixRequest(
                    new HashSet<int>(),
                    new HashSet<int>()
                );
            }

            // The key sets are HashSets, so duplicates collapse: adding source id 7 twice for one
            // pair leaves SourceKeys as {7}.
            if (isSource)
            {
                Map[pairId].SourceKeys.Add(tokenId);
            }
            else
            {
                Map[pairId].TargetKeys.Add(tokenId);
            }
        }
    }
}
