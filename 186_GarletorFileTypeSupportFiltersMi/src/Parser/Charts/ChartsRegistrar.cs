/*
 * Registers the services that read a chart part into a chart and that output a chart's title text.
 * Three contexts are single instances, so every route below that takes ChartsContext or
 * SeriesContext shares one chart or series state with the others. Each dispatch configuration is
 * given the container c itself rather than resolved services. The Resolve calls sit inside the
 * factory lambdas, so a registration may name a type registered further down, as
 * ChartReferenceRoute does with ChartDispatcherConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    /// <summary>
    /// Registers the chart reading services: the routes that read a chart part into a chart, and
    /// the processor that outputs its text. The chart, series and processing state are shared.
    /// </summary>
    internal static class ChartsRegistrar
    {
        public static void Register(Container container)
        {
            // One ChartsContext per container: ChartReferenceRoute, ChartSpaceRoute, the title,
            // legend, data label and external data routes all receive this same object, so what
            // one stores the others see.
            container.Register(c => new ChartsContext()).AsSingleInstance();
            // Shared by SeriesDispatchRoute, SeriesEntityCacheRoute,
            // LegendTextContainerDispatchRoute and LegendTextRoute, so legend text can be matched
            // against the series read before it.
            container.Register(c => new SeriesContext()).AsSingleInstance();
            container.Register(c => new ChartProcessorContext()).AsSingleInstance();

            // The only route here given the relationships processor, file service, dispatching
            // parser and progress tracker, together with ChartDispatcherConfiguration, which it
            // receives as the configuration for that parser.
            container.Register(c => new ChartReferenceRoute(c.Resolve<ChartsContext>(), c.Resolve<RelationshipsFileProcessor>(),
                c.Resolve<SlideContentLocator>(), c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(),
                c.Resolve<ChartDispatcherConfiguration>(), c.Resolve<ProgressTracker>()));
            container.Register(c => new ChartDispatcherConfiguration(c));
            container.Register(c => new ChartSpaceRoute(c.Resolve<ChartsContext>(), c.Resolve<DrawingContext>()));
            container.Register(c => new ChartSpaceDispatchConfiguration(c));
            // Dispatch routes follow one pattern: DispatchContext, ActiveDispatchRoutesService and
            // their own configuration; the series and legend text container dispatch routes take
            // SeriesContext instead of DispatchContext.
            container.Register(c => new ChartSpaceDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ChartSpaceDispatchConfiguration>()));
            container.Register(c => new ChartDispatchConfiguration(c));
            container.Register(c => new ChartDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ChartDispatchConfiguration>()));
            container.Register(c => new ChartExternalDataRoute(c.Resolve<ChartsContext>(), c.Resolve<RelationshipsFileProcessor>()));
            container.Register(c => new SetActiveTitleRoute(c.Resolve<EntityScopeContext>(), c.Resolve<ChartsContext>()));
            container.Register(c => new TitleDispatchConfiguration(c));
            container.Register(c => new TitleDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TitleDispatchConfiguration>()));
            container.Register(c => new StoreTitleTextDispatchConfiguration(c));
            container.Register(c => new StoreTitleTextDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<StoreTitleTextDispatchConfiguration>()));
            container.Register(c => new StoreTitleTextRoute(c.Resolve<ChartsContext>()));
            container.Register(c => new StoreTitleTextEntitiesRoute(c.Resolve<ChartsContext>()));
            container.Register(c => new LegendFoundRoute(c.Resolve<ChartsContext>()));
            container.Register(c => new DataLabelFoundRoute(c.Resolve<ChartsContext>()));
            container.Register(c => new SeriesDispatchConfiguration(c));
            container.Register(c => new SeriesDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<SeriesDispatchConfiguration>(), c.Resolve<SeriesContext>()));
            container.Register(c => new SeriesEntityCacheRoute(c.Resolve<SeriesContext>()));
            container.Register(c => new LegendTextContainerDispatchConfiguration(c));
            container.Register(c => new LegendTextContainerDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<LegendTextContainerDispatchConfiguration>(), c.Resolve<SeriesContext>()));
            container.Register(c => new LegendTextRoute(c.Resolve<ChartsContext>(), c.Resolve<SeriesContext>()));

            // Outputting the text of a chart: its titles, read with the drawing paragraph routes.
            container.Register(c => new TitleTextDispatcherConfiguration(c));
            // Two distinct types: TitleTextDispatcherConfiguration goes to ChartProcessor, while
            // this TitleTextDispatchConfiguration goes to TitleTextDispatchRoute.
            container.Register(c => new TitleTextDispatchConfiguration(c));
            container.Register(c => new TitleTextDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TitleTextDispatchConfiguration>()));
            container.Register(c => new TitleTextRoute(c.Resolve<DrawingFormattingContext>()));
            // ChartProcessor gets the illustration locator, which tells which part the title text
            // is written back to, and the dispatcher configuration for reading that text.
            container.Register(c => new ChartProcessor(c.Resolve<IllustrationContentLocator>(), c.Resolve<TitleTextDispatcherConfiguration>()));
        }
    }
}
