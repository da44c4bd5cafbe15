/*
 * Writes embedded content back into the output for elements whose settings send them to the
 * embedded processor. A matching start tag resets the shared collected-entity list and sets the
 * context's inside-embedded-content flag. The matching end tag clears the flag, then writes the
 * cache's next item followed by the end tag's text. The writer, cache and context are passed in
 * from outside, so their state is shared with whoever created them.
 */
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Attributes;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.Html.Services;
using Garletor.FileTypeSupport.Filters.Html.Services.EmbeddedContent;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Html.Routes.Writer
{
    internal class EmbeddedContentWriterProcessingRoute
    {
        private readonly ConditionMatchingService _conditionMatching;
        private readonly CommonContext _context;
        private readonly EmbeddedContentCache _embeddedContentCache;
        private readonly EmbeddedContentProcessingContext _embeddedContentContext;
        private readonly TextWriter _writer;

        public EmbeddedContentWriterProcessingRoute(ConditionMatchingService conditionMatching, 
                                                    CommonContext context, 
                                                    EmbeddedContentProcessingContext embeddedContentContext, 
                                                    TextWriter writer, 
                                                    EmbeddedContentCache embeddedContentCache)
        {
            _conditionMatching = conditionMatching;
            _context = context;
            _embeddedContentContext = embeddedContentContext;
            _writer = writer;
            _embeddedContentCache = embeddedContentCache;
        }


        [EmbeddedContentRoute, NonHtmlContentWriterRoute]
        public void Handle(Entity entity)
        {
            var setting = _conditionMatching.GetHtmlElementSetting(entity);

            // Because && binds tighter than ||, the entity is skipped in two cases: it arrives
            // inside embedded content with a name other than the first collected entity's, or its
            // setting does not send it to the embedded processor. Reading index 0 assumes
            // CollectedEntities has an entry whenever the flag is set.
            if (_embeddedContentContext.IsInsideEmbeddedContent && entity.Name != _embeddedContentContext.CollectedEntities[0].Name || !(_context.EmbeddedContentSettings.MatchingEntitiesShouldBeSentToEmbeddedProcessor(setting)))
            {
                return;
            }

            // Entity types other than start and end tags pass through here with no effect.
            switch (entity.EntityType)
            {
                case EntityType.StartTag:
                    // Clearing drops entries left from an earlier element; the start tag itself is
                    // not written by this route.
                    _embeddedContentContext.CollectedEntities.Clear();
                    _embeddedContentContext.IsInsideEmbeddedContent = true;
                    break;
                case EntityType.EndTag:
                    _embeddedContentContext.IsInsideEmbeddedContent = false;
                    // Writing the cached content before the end tag places it inside the element.
                    WriteEmbeddedContent();
                    WriteEndTag(entity);
                    break;
            }
        }

        private void WriteEndTag(Entity entity)
        {
            _writer.Write(entity.ToTagContent());
        }

        private void WriteEmbeddedContent()
        {
            _writer.Write(_embeddedContentCache.NextItem);
        }
    }
}
