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

        public int PlaceholderTagDefinitionId { get; set; }

        public string TagNumber { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitPlaceholderTag(this);
        }
    }
}
