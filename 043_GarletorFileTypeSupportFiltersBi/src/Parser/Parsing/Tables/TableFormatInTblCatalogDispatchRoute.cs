/*
 * Collects table formats found in the catalog into the document-wide TableFormats list of the
 * object model context.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableFormatInTblCatalogDispatchRoute : TableFormatAbstractDispatchRoute
    {
        private readonly MifObjectModelContext _mifObjectModelContext;

        public TableFormatInTblCatalogDispatchRoute(IComponentContext diContainer, 
            EntityScopeContext entityScopeContext,
            ActiveRoutesConfigurationProvider activeRoutesConfiguration,
            TableFormatParsingContext tableFormatParsingContext,
            MifObjectModelContext mifObjectModelContext)
            : base(diContainer, activeRoutesConfiguration, tableFormatParsingContext, entityScopeContext)
        {
            _mifObjectModelContext = mifObjectModelContext;
        }

        protected override void AddToParent(TableFormat format)
        {
            // Each start tag appends a new entry. Names are not checked, so two formats with the
            // same TblTag both stay in the list, in parse order.
            _mifObjectModelContext.TableFormats.Add(format);
        }
    }
}
