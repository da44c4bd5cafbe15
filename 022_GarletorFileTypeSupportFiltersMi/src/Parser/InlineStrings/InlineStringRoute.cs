/*
 * On the opening is tag, starts a new item in the shared StringItemContext.
 * InlineStringParagraphUnitOutputRoute later builds output from CurrentStringItem at the closing
 * tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class InlineStringRoute : IRoute<Entity>
    {
        private readonly StringItemContext _stringItemContext;

        public InlineStringRoute(StringItemContext stringItemContext)
        {
            _stringItemContext = stringItemContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags and elements with any other name are declined, so one new item is started
            // per opening is tag.
            if (!entity.IsStartTag() || !entity.LocalNameIs("is"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _stringItemContext.AddNewStringItem();
        }
    }
}
