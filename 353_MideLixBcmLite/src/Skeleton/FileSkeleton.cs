/*
 * Holds, for one file, the definitions that markup items refer to by numeric id: tag pairs,
 * placeholder tags, comments, terminology and formatting groups. Each collection starts empty
 * rather than null, but every one can be replaced through its setter.
 */
namespace MideLix.BcmLite.Skeleton
{
    /// <summary>
    /// The definitions a file's markup refers to by id: tags, comments, terms and formatting.
    /// </summary>
    public class FileSkeleton
    {
        public string FileId { get; set; }

        /// <summary>
        /// A tag pair definition points further into FormattingGroups through its
        /// FormattingGroupId.
        /// </summary>
        public SkeletonCollection<TagPairDefinition> TagPairDefinitions { get; set; } = new SkeletonCollection<TagPairDefinition>();

        public SkeletonCollection<PlaceholderTagDefinition> PlaceholderTagDefinitions { get; set; } = new SkeletonCollection<PlaceholderTagDefinition>();

        public SkeletonCollection<CommentDefinition> CommentDefinitions { get; set; } = new SkeletonCollection<CommentDefinition>();

        public SkeletonCollection<TerminologyData> TerminologyData { get; set; } = new SkeletonCollection<TerminologyData>();

        public SkeletonCollection<FormattingGroup> FormattingGroups { get; set; } = new SkeletonCollection<FormattingGroup>();
    }
}
