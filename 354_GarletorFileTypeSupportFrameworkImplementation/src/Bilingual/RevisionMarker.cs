/*
 * A container for track-change content. Its empty copy gets a clone of the revision properties
 * rather than a shared instance, and the properties are compared through their own Equals when the
 * base class checks properties.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Content inserted or deleted with track changes.
    /// </summary>
    public class RevisionMarker : AbstractMarkupDataContainer, IRevisionMarker
    {
        public RevisionMarker(IRevisionProperties properties)
        {
            Properties = properties;
        }

        public IRevisionProperties Properties { get; set; }

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitRevisionMarker(this);

        protected override MarkupDataContainer CreateEmptyCopy() => new RevisionMarker((IRevisionProperties)Properties?.Clone());

        protected override bool PropertiesEqual(MarkupDataContainer other) => Equals(((RevisionMarker)other).Properties, Properties);
    }
}
