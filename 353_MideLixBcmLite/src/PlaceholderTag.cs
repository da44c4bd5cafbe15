using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// A standalone tag; its definition is in the file skeleton.
    /// </summary>
    public class PlaceholderTag : MarkupData
    {
        public PlaceholderTag(string id, int placeholderTagDefinitionId)
        {
            Id = id;
            PlaceholderTagDefinitionId = placeholderTagDefinitionId;
        }

        /// <summary>
        /// A placeholder of the given definition, its id the definition's.
        /// </summary>
        public PlaceholderTag(int placeholderTagDefinitionId) : this(placeholderTagDefinitionId.ToString(), placeholderTagDefinitionId)
        {
        }

        public int PlaceholderTagDefinitionId { get; set; }

        public string TagNumber { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitPlaceholderTag(this);
        }
    }
}
