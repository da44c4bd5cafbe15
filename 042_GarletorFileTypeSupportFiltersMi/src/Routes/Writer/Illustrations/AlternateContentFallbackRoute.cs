/*
 * Tracks whether the writer is inside an mc:Fallback element. The start tag sets a flag on the
 * shared illustration writer context, and the end tag clears it, so any code reading that context
 * can tell when entities belong to the fallback branch.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations
{
    internal class AlternateContentFallbackRoute : IRoute<Entity>
    {
        private readonly IllustrationWriterContext _illustrationWriterContext;

        public AlternateContentFallbackRoute(IllustrationWriterContext illustrationWriterContext)
        {
            _illustrationWriterContext = illustrationWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching is by exact qualified name, so a fallback element written with another
            // prefix is not handled here.
            return entity.Name == "mc:Fallback";
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _illustrationWriterContext.AlternateContentFallbackEntityProcessed = true;
                return;
            }
            if (entity.IsEndTag())
            {
                _illustrationWriterContext.AlternateContentFallbackEntityProcessed = false;
            }
        }
    }
}
