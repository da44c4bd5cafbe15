/*
 * Handles each sldId element of the presentation part by recording its id and relationship id in
 * PresentationWriterContext. It also resolves the first slide's target path and the comment
 * relationship that points at that path. The lookups use the slide relationships from
 * PowerPointWriterContext and the comment relationships already stored in the presentation
 * context, so both must be filled before these entities are dispatched.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class PresentationSlideIdRoute : IRoute<Entity>
    {
        private readonly PresentationWriterContext _presentationWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;

        public PresentationSlideIdRoute(PresentationWriterContext presentationWriterContext,
            PowerPointWriterContext powerPointWriterContext)
        {
            _presentationWriterContext = presentationWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Any sldId tag that is not an end tag qualifies, so both start tags and self-closing
            // tags are accepted.
            if (!entity.LocalNameIs("sldId") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            string rId = entity.GetAttributeByName("r:id").Value;

            // An element with a null or empty relationship id is skipped entirely: it gets no
            // first-slide lookup and adds nothing to SlideIds.
            if (string.IsNullOrEmpty(rId))
            {
                return;
            }

            SetFirstSlideRelativePath(rId);
            AddSlideIdToContext(entity, rId);
        }

        private void SetFirstSlideRelativePath(string rId)
        {
            // The first-slide details are set only while no path has been recorded yet. If the
            // relationship lookup returns null, the path stays null and the next sldId element
            // tries again.
            if (_presentationWriterContext.FirstSlideRelativePath != null)
            {
                return;
            }

            string firstSlideRelativePath = GetFirstSlideRelativePath(rId);
            string commentRelativePathForFirstSlide = GetCommentRelativePathForFirstSlide(firstSlideRelativePath);

            _presentationWriterContext.FirstSlideCommentRelationship = commentRelativePathForFirstSlide;
            _presentationWriterContext.FirstSlideRelativePath = firstSlideRelativePath;
        }

        private void AddSlideIdToContext(Entity entity, string rId)
        {
            string id = entity.GetAttributeByLocalName("id").Value;
            // Dictionary.Add throws ArgumentException if the same id appears twice. For example,
            // the pair id "256" and r:id "rId2" is stored as key "256" with value "rId2".
            _presentationWriterContext.SlideIds.Add(id, rId);
        }

        private string GetFirstSlideRelativePath(string slideRelId)
        {
            Core.Relationships.Relationship firstSlide = _powerPointWriterContext.SlideRelationships
                .FirstOrDefault(rel => rel.Id == slideRelId);

            if (firstSlide == null)
            {
                return null;
            }

            return firstSlide.Target;
        }

        private string GetCommentRelativePathForFirstSlide(string firstSlideRelativePath)
        {
            if (firstSlideRelativePath == null)
            {
                return null;
            }

            // Returns the key of the comment relationship whose Target equals the first slide's
            // path. When nothing matches, FirstOrDefault yields a default KeyValuePair, whose Key
            // is null.
            return _presentationWriterContext.CommentRelationships
                .FirstOrDefault(rel => rel.Value.Target == firstSlideRelativePath).Key;
        }
    }
}
