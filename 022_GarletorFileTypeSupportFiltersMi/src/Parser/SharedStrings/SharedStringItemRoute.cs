using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
    /// <summary>
    /// Starts a string item of the shared string table at its start tag; its content and end tag
    /// are gathered by the item content route.
    /// </summary>
    internal class SharedStringItemRoute : IRoute<Entity>
    {
        private readonly SharedStringsParserContext _sharedStringsParserContext;

        public SharedStringItemRoute(SharedStringsParserContext sharedStringsParserContext)
        {
            _sharedStringsParserContext = sharedStringsParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("si");
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _sharedStringsParserContext.StartNewSharedString(entity);
            }
            else if (entity.IsEmptyTag())
            {
                // An empty item is an empty string: it still takes its index.
                _sharedStringsParserContext.StartNewSharedString(entity);
                _sharedStringsParserContext.BuildAndStoreCurrentSharedString();
            }
        }
    }
}
