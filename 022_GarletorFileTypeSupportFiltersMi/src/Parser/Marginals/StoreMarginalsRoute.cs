/*
 * Stores the raw header and footer text of the current sheet while the sheet markup is read.
 * CanHandle accepts non-empty value entities only when header and footer processing is switched on
 * in the settings. Handle then checks the enclosing element from EntityScopeContext and writes the
 * value to the matching property of the sheet grid's Header or Footer.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Header = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Marginals.Header;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
    internal class StoreMarginalsRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ExcelParserContext _excelParserContext;

        public StoreMarginalsRoute(EntityScopeContext entityScopeContext, ExcelParserContext excelParserContext)
        {
            _entityScopeContext = entityScopeContext;
            _excelParserContext = excelParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!_excelParserContext.Settings.CommonSettings.ProcessHeadersAndFooters)
            {
                return false;
            }

            // Empty or null values are declined, so an empty element leaves any earlier stored
            // value unchanged.
            if (entity.EntityType != EntityType.Value || string.IsNullOrEmpty(entity.Value))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var entityIntNodeScope = _entityScopeContext.CurrentScope;

            // The enclosing element, not the value itself, tells which marginal the text belongs
            // to. Values inside unsupported elements are ignored.
            if (!MarginalsConstants.SupportedMarginalEntities.Any(entityIntNodeScope.LocalNameIs))
            {
                return;
            }

            var marginalLocalName = entityIntNodeScope.LocalName;
            var headerValueEntityValue = entity.Value;

            StoreHeaderAndFooter(marginalLocalName, headerValueEntityValue);
        }

        private void StoreHeaderAndFooter(string headerFooterEntityName, string content)
        {
            var header = _excelParserContext.CurrentSheet.Grid.Header;
            var footer = _excelParserContext.CurrentSheet.Grid.Footer;

            // Example: a value inside oddHeader is stored in Header.OddHeader. A later value for
            // the same element overwrites the earlier one, and any name outside these six cases is
            // dropped without effect.
            switch (headerFooterEntityName)
            {
                case "firstHeader":
                    header.FirstHeader = content;
                    break;
                case "oddHeader":
                    header.OddHeader = content;
                    break;
                case "evenHeader":
                    header.EvenHeader = content;
                    break;
                case "firstFooter":
                    footer.FirstFooter = content;
                    break;
                case "oddFooter":
                    footer.OddFooter = content;
                    break;
                case "evenFooter":
                    footer.EvenFooter = content;
                    break;
                default:
                    break;
            }
        }
    }
}
