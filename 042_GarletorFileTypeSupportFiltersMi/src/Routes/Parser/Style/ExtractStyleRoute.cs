/*
 * Sends every entity met while StyleContext.IsInsideRunProperties is true to ExtractStyleConsumer,
 * whatever its name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class ExtractStyleRoute: IRoute<Entity>
    {
        private readonly StyleContext _styleContext;
        private readonly ExtractStyleConsumer _extractStyleConsumer;

        public ExtractStyleRoute(StyleContext styleContext, ExtractStyleConsumer extractStyleConsumer)
        {
            _styleContext = styleContext;
            _extractStyleConsumer = extractStyleConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // RunPropertiesInStyleRoute and RunPropertiesDefaultStyleRoute set and clear this flag
            // on w:rPr start and end tags, so this route only fires between those tags.
            return _styleContext.IsInsideRunProperties;
        }

        public void Handle(Entity entity)
        {
            _extractStyleConsumer.Consume(entity);
        }
    }
}
