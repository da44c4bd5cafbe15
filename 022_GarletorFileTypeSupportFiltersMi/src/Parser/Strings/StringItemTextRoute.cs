/*
 * Takes text and whitespace entities inside t and converts them with
 * XlsxTextConversionService.ConvertForward. The result goes through StringItemContext.StoreText,
 * which writes to the last run or, when there is none, to the string item itself.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    internal class StringItemTextRoute : IRoute<Entity>
    {
        private readonly StringItemContext _stringItemContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public StringItemTextRoute(StringItemContext stringItemContext, EntityScopeContext entityScopeContext, XlsxTextConversionService xlsxTextConversionService)
        {
            _stringItemContext = stringItemContext;
            _entityScopeContext = entityScopeContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!_entityScopeContext.IsInScope("t"))
            {
                return false;
            }

            // Text under an rPh (phonetic run) ancestor is left out, even though it also sits
            // inside t.
            if (_entityScopeContext.HasSequenceInParents("rPh"))
            {
                return false;
            }

            // Only text or whitespace counts, so the start and end tags of t fail here.
            if (!entity.IsTextOrWhitespace())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var text = _xlsxTextConversionService.ConvertForward(entity.Value);
            // The text is assigned, not appended, so a second text entity in the same run replaces
            // the first.
            _stringItemContext.StoreText(text);
        }
    }
}
