/*
 * Identifies a translation model by a model GUID, an account string and a container GUID. The
 * constructor checks all three before storing them, and the read-only properties keep the
 * identifier unchanged afterwards.
 */
using System;

namespace Garletor.Core.FineGrainedAlignment
{
    public class GuidBasedTranslationModelId : ChiSquaredTranslationModelId
    {
        public Guid ModelId { get; }

        public string AccountId { get; }

        public Guid ContainerId { get; }

        public GuidBasedTranslationModelId(Guid modelId, string accountId, Guid containerId)
        {
            // Guid.Empty counts as missing, so passing default(Guid) or new Guid() fails here.
            if (modelId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("modelId");
            }
            // An empty or whitespace-only string is rejected along with null. All three cases are
            // reported as ArgumentNullException.
            if (string.IsNullOrWhiteSpace(accountId))
            {
                throw new ArgumentNullException("accountId");
            }
            if (containerId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("containerId");
            }

            ModelId = modelId;
            AccountId = accountId;
            ContainerId = containerId;
        }
    }
}
