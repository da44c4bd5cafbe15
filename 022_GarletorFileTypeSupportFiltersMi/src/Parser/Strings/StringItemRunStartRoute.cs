/*
 * On each start tag of r, appends a new empty RichTextRun to the current string item through
 * StringItemContext, so the rPr and t entities that follow attach to it; end tags and empty r tags
 * are rejected.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    internal class StringItemRunStartRoute : IRoute<Entity>
    {
        private readonly StringItemContext _stringItemContext;

        public StringItemRunStartRoute(StringItemContext stringItemContext)
        {
            _stringItemContext = stringItemContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.StartTag || entity.LocalName != "r")
            {
                return false;
            }


            return true;
        }

        public void Handle(Entity entity)
        {
            _stringItemContext.AddNewRun();
        }
    }
}
