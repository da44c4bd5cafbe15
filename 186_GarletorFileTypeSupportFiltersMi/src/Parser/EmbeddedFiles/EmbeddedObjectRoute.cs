/*
 * Handles oleObj start tags in slide markup. It looks up the relationship named by the tag's id
 * attribute in the current slide's relationships file. It then stores an EmbeddedObject in the
 * drawing context, holding a path relative to the slide's folder, the relationship's full target
 * path and its target mode. An empty id, or a relationship that comes back null, leaves the
 * drawing context unchanged.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles
{
    class EmbeddedObjectRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly SlideContentLocator _slideContentLocator;

        public EmbeddedObjectRoute(
            DrawingContext drawingContext,
            RelationshipsFileProcessor relationshipsFileProcessor,
            SlideContentLocator slideContentLocator)
        {
            _drawingContext = drawingContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _slideContentLocator = slideContentLocator;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching is by local name, so any namespace prefix is accepted. End tags are
            // rejected, so a paired element is handled only once.
            if (!entity.LocalNameIs("oleObj") || entity.IsEndTag())
            {
                return false;
            }
            
            return true;
        }

        public void Handle(Entity entity)
        {
            // embeddedObject can be found inside of <mc:AlternateContent><mc:Choice Requires="p"><p:graphicFrame><p:nvGraphicFramePr><p:cNvPr id="3" name="Object 2"></p:cNvPr><p:cNvGraphicFramePr></p:cNvGraphicFramePr><p:nvPr><p:extLst><p:ext uri="..."><p14:modId xmlns:p14="..." val="3539045133"></p14:modId></p:ext></p:extLst></p:nvPr></p:nvGraphicFramePr><p:xfrm><a:off x="1954213" y="595313"></a:off><a:ext cx="2125662" cy="328612"></a:ext></p:xfrm><a:graphic><a:graphicData uri="..."><p:oleObj spid="_x0000_s40962" name="CorelDRAW 11 Bitmap Image" r:id="rId2" imgW="374400" imgH="57600" progId="CorelDraw.Graphic.11"></p:oleObj></a:graphicData></a:graphic></p:graphicFrame></mc:Choice>
            Relationship relationship = GetRelationship(entity);
            // With no relationship there is no target to build paths from, so nothing is recorded.
            if (relationship == null)
            {
                return;
            }

            // Take a current slide at ppt/slides/slide1.xml with a relationship Target of
            // ../embeddings/oleObject1.bin. RelativePath joins the folder ppt/slides with that
            // target and leaves the .. segment unresolved.
            EmbeddedObject embeddedObject = new EmbeddedObject
            {
                RelativePath = SetEmbeddedFileRelativePath(relationship),
                FullPath = relationship.FullTargetPath,
                Mode = relationship.TargetMode
            };
            _drawingContext.SetEmbeddedObject(embeddedObject);
        }

        private Relationship GetRelationship(Entity entity)
        {
            // Looking up by local name also matches a prefixed attribute such as r:id.
            string relationshipId = entity.GetAttributeByLocalName("id").Value;
            if (string.IsNullOrEmpty(relationshipId))
            {
                // If the object.oleObject has no relationship defined, there's really no point in going any further
                return null;
            }

            // We need the relationships so we can check if the object.oleObject is an embedded file
            Relationships relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_slideContentLocator.GetCurrentSlideContentFilePath());
            // Relationships are read for the slide that is current at the time of the call, so the
            // id is resolved only against that slide's relationships.
            Relationship relationship = relationships.GetRelationship(relationshipId);
            SetEmbeddedFileRelativePath(relationship);

            return relationship;
        }

        private string SetEmbeddedFileRelativePath(Relationship relationship)
        {
            string slideContentRelativePath = _slideContentLocator.GetCurrentSlideContentRelativeFilePath();
            // If the slide's relative path has no folder part, GetDirectoryName returns an empty
            // string, and Path.Combine then returns the target unchanged.
            string slideContentDirectoryName = Path.GetDirectoryName(slideContentRelativePath);

            return Path.Combine(slideContentDirectoryName, relationship.Target);
        }
    }
}
