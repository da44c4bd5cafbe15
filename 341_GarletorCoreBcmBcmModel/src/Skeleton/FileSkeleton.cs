/*
 * Gathers what the markup of one file refers to by id: tag pair, placeholder and structure tag
 * definitions, comments, contexts, formatting groups and terminology data, each in its own
 * SkeletonCollection, plus the file id and a list of quick insert ids. Markup such as TagPair and
 * StructureTag finds its definition by searching the matching collection for its definition id.
 * Each collection starts empty, and its setter swaps a null for a new empty collection, so neither
 * callers nor JSON reading can leave one null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// What the markup of a file refers to: tag, comment and context definitions, formatting and terminology.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FileSkeleton : MetadataContainer
    {
        /// <summary>
        /// Created together with the skeleton, so a new skeleton, or one read from JSON that lacks
        /// some keys, gives empty collections rather than null.
        /// </summary>
        private SkeletonCollection<TagPairDefinition> _tagPairDefinitions = new SkeletonCollection<TagPairDefinition>();
        private SkeletonCollection<PlaceholderTagDefinition> _placeholderTagDefinitions = new SkeletonCollection<PlaceholderTagDefinition>();
        private SkeletonCollection<StructureTagDefinition> _structureTagDefinitions = new SkeletonCollection<StructureTagDefinition>();
        private SkeletonCollection<CommentDefinition> _commentDefinitions = new SkeletonCollection<CommentDefinition>();
        private SkeletonCollection<ContextDefinition> _contextDefinitions = new SkeletonCollection<ContextDefinition>();
        private SkeletonCollection<FormattingGroup> _formattingGroups = new SkeletonCollection<FormattingGroup>();
        private SkeletonCollection<TerminologyData> _terminologyData = new SkeletonCollection<TerminologyData>();

        /// <summary>
        /// Not checked or defaulted here; it stays null until something sets it.
        /// </summary>
        [JsonProperty("fileId")]
        public string FileId { get; set; }

        [JsonProperty("tagPairDefinitions")]
        public SkeletonCollection<TagPairDefinition> TagPairDefinitions
        {
            get => _tagPairDefinitions;
            // A null value, e.g. from "tagPairDefinitions": null in the JSON, is replaced with an
            // empty collection; the six collection setters below follow the same rule.
            set => _tagPairDefinitions = value ?? new SkeletonCollection<TagPairDefinition>();
        }

        [JsonProperty("placeholderTagDefinitions")]
        public SkeletonCollection<PlaceholderTagDefinition> PlaceholderTagDefinitions
        {
            get => _placeholderTagDefinitions;
            set => _placeholderTagDefinitions = value ?? new SkeletonCollection<PlaceholderTagDefinition>();
        }

        [JsonProperty("structureTagDefinitions")]
        public SkeletonCollection<StructureTagDefinition> StructureTagDefinitions
        {
            get => _structureTagDefinitions;
            set => _structureTagDefinitions = value ?? new SkeletonCollection<StructureTagDefinition>();
        }

        [JsonProperty("commentDefinitions")]
        public SkeletonCollection<CommentDefinition> CommentDefinitions
        {
            get => _commentDefinitions;
            set => _commentDefinitions = value ?? new SkeletonCollection<CommentDefinition>();
        }

        [JsonProperty("contextDefinitions")]
        public SkeletonCollection<ContextDefinition> ContextDefinitions
        {
            get => _contextDefinitions;
            set => _contextDefinitions = value ?? new SkeletonCollection<ContextDefinition>();
        }

        [JsonProperty("formattingGroups")]
        public SkeletonCollection<FormattingGroup> FormattingGroups
        {
            get => _formattingGroups;
            set => _formattingGroups = value ?? new SkeletonCollection<FormattingGroup>();
        }

        [JsonProperty("terminologyData")]
        public SkeletonCollection<TerminologyData> TerminologyData
        {
            get => _terminologyData;
            set => _terminologyData = value ?? new SkeletonCollection<TerminologyData>();
        }

        /// <summary>
        /// The quick inserts the file's file type offers.
        /// </summary>
        [JsonProperty("quickInsertIds")]
        public List<string> QuickInsertIds { get; set; } = new List<string>();
    }
}
