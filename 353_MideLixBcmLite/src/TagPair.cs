using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// A start and end tag around markup; its definition is in the file skeleton.
    /// </summary>
    public class TagPair : MarkupDataContainer
    {
        public TagPair(string id, int tagPairDefinitionId)
        {
            Id = id;
            TagPairDefinitionId = tagPairDefinitionId;
        }

        /// <summary>
        /// A tag pair of the given definition, its id the definition's.
        /// </summary>
        public TagPair(int tagPairDefinitionId) : this(tagPairDefinitionId.ToString(), tagPairDefinitionId)
        {
        }

        public int TagPairDefinitionId { get; set; }

        public string TagNumber { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitTagPair(this);
        }
    }
}
