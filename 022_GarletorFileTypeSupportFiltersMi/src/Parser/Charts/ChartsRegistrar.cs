/*
 * Registers a container factory for each chart parsing type: routes, dispatch routes with their
 * route-list configurations, the chart parser and the paragraph output service. Each factory
 * receives the container and resolves its dependencies only when the factory itself runs. Every
 * dispatch route is paired with a configuration that is handed the container, so its route list
 * can be resolved later. Only ChartsContext is marked as a single instance, which makes it the
 * state shared by the chart, title, series, data label and user shape routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    static class ChartsRegistrar
    {
        public static void Register(Container container)
        {
            // ChartReferenceRoute takes a ChartParser, which in turn needs
            // ChartDispatcherConfiguration. Both are registered below, and neither is resolved
            // until this factory runs.
            container.Register(c => new ChartReferenceRoute(c.Resolve<EntityScopeContext>(),
                c.Resolve<DrawingContext>(), c.Resolve<ChartsContext>(), c.Resolve<RelationshipsFileProcessor>(),
                c.Resolve<ChartParser>()));

            container.Register(c => new ChartParser(c.Resolve<IFileService>(), c.Resolve<Core.Parser.DispatchingParserService>(),
                c.Resolve<ChartDispatcherConfiguration>(), c.Resolve<ProgressTracker>()));

            // Configurations receive the container rather than resolved routes.
            // ChartTextDispatchConfiguration shows why: a route and its configuration can then
            // refer to each other without resolving in a loop.
            container.Register(c => new ChartDispatcherConfiguration(c));
            container.Register(c => new ChartSpaceDispatchConfiguration(c));

            container.Register(c => new ChartSpaceDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<ChartSpaceDispatchConfiguration>()));

            container.Register(c => new ChartDispatchConfiguration(c));

            container.Register(c => new ChartDispatchRoute(c.Resolve<DispatchContext>(),
                c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ChartDispatchConfiguration>()));

            // AsSingleInstance makes every resolve return the same ChartsContext, so whatever one
            // route below stores in it is visible to the rest. No other registration here carries
            // this marker.
            container.Register(c => new ChartsContext()).AsSingleInstance();

            container.Register(c => new ChartSpaceRoute(c.Resolve<ChartsContext>(),
                c.Resolve<DrawingContext>()));

            container.Register(c => new StoreTitleTextDispatchConfiguration(c));

            container.Register(c => new StoreTitleTextDispatchRoute(c.Resolve<DispatchContext>(),
                c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<StoreTitleTextDispatchConfiguration>()));

            container.Register(c => new TitleDispatchConfiguration(c));

            container.Register(c => new TitleDispatchRoute(c.Resolve<DispatchContext>(),
                c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TitleDispatchConfiguration>()));

            container.Register(c => new StoreTitleTextRoute(c.Resolve<ChartsContext>()));
            container.Register(c => new StoreTitleTextEntitiesRoute(c.Resolve<ChartsContext>()));

            container.Register(c => new ChartTextDispatcherConfiguration(c));
            container.Register(c => new ChartTextDispatchConfiguration(c));

            container.Register(c => new ChartTextDispatchRoute(c.Resolve<DispatchContext>(),
                c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ChartTextDispatchConfiguration>()));

            // ChartTextRoute, the first entry in ChartTextDispatchConfiguration's list, depends on
            // ChartParagraphUnitOutputService, which is registered just below.
            container.Register(c => new ChartTextRoute(c.Resolve<DrawingTextContext>(), c.Resolve<DrawingFormattingContext>(),
                c.Resolve<GarletorFrameworkService>(), c.Resolve<ChartParagraphUnitOutputService>()));

            container.Register(c => new SetActiveTitleRoute(c.Resolve<EntityScopeContext>(),
                c.Resolve<ChartsContext>()));

            // The bilingual content handler is passed as the method group
            // c.Resolve<IBilingualContentHandler>, not as a call. The service therefore receives a
            // delegate, and the handler is resolved each time the delegate is invoked rather than
            // when the service is built.
            container.Register(c => new ChartParagraphUnitOutputService(
                    c.Resolve<Garletor.FileTypeSupport.Framework.BilingualApi.IBilingualContentHandler>,
                    c.Resolve<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context.ExcelParserContext>(),
                    c.Resolve<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors.ChartProcessorContext>(),
                    c.Resolve<DrawingTextContext>(), c.Resolve<ContextInfoContext>(), c.Resolve<GarletorFrameworkService>(),
                    c.Resolve<DrawingTextParagraphFormattingService>())
            );

            // UserShapesReferenceRoute has the same shape as ChartReferenceRoute: it takes
            // DrawingContext, ChartsContext, the relationships processor and a parser.
            container.Register(c => new UserShapesReferenceRoute(c.Resolve<DrawingContext>(), c.Resolve<ChartsContext>(),
                c.Resolve<RelationshipsFileProcessor>(), c.Resolve<UserShapesParser>()));

            container.Register(c => new SeriesDispatchConfiguration(c));
            container.Register(c => new SeriesTextDispatchConfiguration(c));

            // The series routes follow the same pairing: each dispatch route gets the
            // DispatchContext, the active routes service and its own configuration.
            container.Register(c => new SeriesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<SeriesDispatchConfiguration>()));

            container.Register(c => new SeriesTextDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<SeriesTextDispatchConfiguration>()));

            container.Register(c => new SeriesTextValueRoute(c.Resolve<EntityScopeContext>(), c.Resolve<ChartsContext>()));

            container.Register(c => new DataLabelTextDispatchConfiguration(c));

            // The data label dispatch route takes DataLabelTextDispatchConfiguration as its route
            // list.
            container.Register(c => new DataLabelDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<DataLabelTextDispatchConfiguration>()));

            container.Register(c => new DataLabelTextRoute(c.Resolve<ChartsContext>()));

            container.Register(c => new DataLabelTextEntitiesDispatchConfiguration(c));
            // The text-entities level repeats the trio of configuration, dispatch route and
            // ChartsContext-backed route.
            container.Register(c => new DataLabelTextEntitiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<DataLabelTextEntitiesDispatchConfiguration>()));
            container.Register(c => new DataLabelTextEntitiesRoute(c.Resolve<ChartsContext>()));

        }
    }
}
