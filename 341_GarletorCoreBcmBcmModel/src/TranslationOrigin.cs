/*
 * Records where a translation came from: an origin type, the system, a match percent, a hash, how
 * far the context matched, who created and changed it and when, plus metadata. An origin can hold
 * the origin it had before adaptation, forming a chain that Clone copies all the way down.
 * AddMetadataFrom merges outside metadata into the existing metadata.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Where a translation came from, who made it and when.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TranslationOrigin : MetadataContainer
    {
        public const string Unknown = "unknown";
        public const string MT = "mt";
        public const string NeuralMt = "nmt";
        public const string AdaptiveMt = "adaptive-mt";
        public const string AutoTranslation = "auto-translation";
        public const string DocMatch = "document-match";

        [JsonProperty("originType")]
        public string OriginType { get; set; }

        [JsonProperty("originSystem")]
        public string OriginSystem { get; set; }

        /// <summary>
        /// A plain int with no range check here; 0 is written when never set.
        /// </summary>
        [JsonProperty("matchPercent")]
        public int MatchPercent { get; set; }

        [JsonProperty("originalTranslationHash")]
        public string OriginalTranslationHash { get; set; }

        [JsonProperty("textContextMatchLevel")]
        public TextContextMatchLevel TextContextMatchLevel { get; set; }

        [JsonProperty("isStructureContextMatch")]
        public bool IsStructureContextMatch { get; set; }

        /// <summary>
        /// The origin before the translation was adapted, or null.
        /// </summary>
        [JsonProperty("originBeforeAdaptation", NullValueHandling = NullValueHandling.Ignore)]
        public TranslationOrigin OriginBeforeAdaptation { get; set; }

        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("createdOn")]
        public DateTime? CreatedOn { get; set; }

        [JsonProperty("modifiedBy")]
        public string ModifiedBy { get; set; }

        [JsonProperty("modifiedOn")]
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// Sets the metadata given, replacing values of the same keys.
        /// </summary>
        public void AddMetadataFrom(IDictionary<string, string> metadata)
        {
            // A null dictionary is ignored, leaving the metadata as it was.
            if (metadata == null)
            {
                return;
            }
            foreach (var pair in metadata)
            {
                // Keys absent from the argument keep their values, so this merges into the
                // metadata rather than replacing it.
                SetMetadata(pair.Key, pair.Value);
            }
        }

        public TranslationOrigin Clone()
        {
            var clone = (TranslationOrigin)MemberwiseClone();
            clone.CopyMetadataFrom(this);
            // Recursing through the chain gives each level its own new object, so changing the
            // clone's earlier origin leaves the original's unchanged.
            clone.OriginBeforeAdaptation = OriginBeforeAdaptation?.Clone();
            return clone;
        }
    }
}
