/*
 * Visits the container's first child with LiteSegmentVisitor and bundles the visitor's text, XML
 * and tag flags with the container's first Segment child. The visited child is cast with as, so a
 * first child that is not a Segment reaches the visitor as null.
 */
using OpenAI.Provider.Model;
using MideLix.BcmLite;
using System.Linq;

namespace OpenAI.Provider.Services
{
    public class LiteSegmentExtractorService
    {
        public SegmentExtractionResult Extract(MarkupDataContainer dataContainer, bool includeTags)
        {
            LiteSegmentVisitor visitor = new LiteSegmentVisitor();
            var rootSegment = dataContainer.Children.FirstOrDefault() as Segment;
            visitor.VisitSegment(rootSegment);

            return new SegmentExtractionResult
            {
                Segment = dataContainer.Children.OfType<Segment>().FirstOrDefault(),
                Text = visitor.Result,
                Xml = visitor.GetXml(true),
                HasXmlTags = visitor.HasXmlTags,
                HasLockedTags = visitor.HasLockedTags
            };
        }
    }
}
