/*
 * Builds the table of top-level parser routes once, resolving each route from the Autofac
 * container and registering it through AddRoute. Routes maps a type to a list of routes, and
 * InitializeRoutes fills it in a fixed order. That order opens with EnterEntityScopeRoute, closes
 * with ExitEntityScopeRoute, and puts the dispatch routes for document, catalogs, frames, tables,
 * pages, text flows, variables, conditions, units, element definitions and cross-references
 * between them.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.DocumentProperties;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.ColorCatalog;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.FontCatalog;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.PgfCatalog;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextFlows;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing
{
    internal class ParserRoutesConfiguration : IRoutesProvider
    {
        private readonly IComponentContext _diContainer;
        /// <summary>
        /// Stays null until InitializeRoutes runs; because the setter is public, assigning any
        /// non-null dictionary beforehand makes InitializeRoutes leave it as it is.
        /// </summary>
        public Dictionary<Type, List<IFilterRoute>> Routes { get; set; }

        public ParserRoutesConfiguration(IComponentContext diContainer)
        {
            _diContainer = diContainer;
        }

        public void InitializeRoutes()
        {
            // A second call returns at once, so routes are resolved and added only once per
            // instance.
            if (Routes != null) return;

            // Created before the AddRoute calls, which receive this instance and work on the
            // dictionary it exposes.
            Routes = new Dictionary<Type, List<IFilterRoute>>();

            // Resolved and added first, ahead of every content route in this method.
            this.AddRoute(_diContainer.Resolve<EnterEntityScopeRoute>());
            this.AddRoute(_diContainer.Resolve<DocumentDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<ColorCatalogDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<PgfCatalogDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<FontCatalogDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<AFramesDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<TableFormatInTblCatalogDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<TableDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<PageDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<TextFlowRoute>());
            this.AddRoute(_diContainer.Resolve<TextFlowDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<VariableFormatsDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<ConditionDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<BoolConditionDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<UnitsRoute>());
            this.AddRoute(_diContainer.Resolve<ElementDefCatalogDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<XRefFormatCollectionDispatchRoute>());
            // Added last, after every content route in this method.
            this.AddRoute(_diContainer.Resolve<ExitEntityScopeRoute>());
        }
    }
}
