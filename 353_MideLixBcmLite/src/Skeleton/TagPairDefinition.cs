namespace MideLix.BcmLite.Skeleton
{
    /// <summary>
    /// The start and end tag of the tag pairs that refer to it.
    /// </summary>
    public class TagPairDefinition
    {
        public TagPairDefinition(int id, string startTagContent, string endTagContent)
        {
            Id = id;
            StartTagContent = startTagContent;
            EndTagContent = endTagContent;
        }

        public int Id { get; set; }

        public string StartTagContent { get; set; }

        public string EndTagContent { get; set; }

        public string StartTagDisplayText { get; set; }

        public string EndTagDisplayText { get; set; }

        public int FormattingGroupId { get; set; }
    }
}
