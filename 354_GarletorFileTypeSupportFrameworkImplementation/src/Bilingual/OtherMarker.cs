/*
 * A container item that carries an id and a marker type: its empty copy gets both values, and the
 * visitor is sent to its other-marker method.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Marks content for some other purpose, named by its marker type.
    /// </summary>
    public class OtherMarker : AbstractMarkupDataContainer, IOtherMarker
    {
        public string Id { get; set; }

        public string MarkerType { get; set; }

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitOtherMarker(this);

        protected override MarkupDataContainer CreateEmptyCopy() => new OtherMarker { Id = Id, MarkerType = MarkerType };

        protected override bool PropertiesEqual(MarkupDataContainer other)
        {
            // Both the id and the marker type must match as strings. The cast throws unless other
            // is an OtherMarker.
            return ((OtherMarker)other).Id == Id && ((OtherMarker)other).MarkerType == MarkerType;
        }
    }
}
