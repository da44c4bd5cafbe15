/*
 * Registers, in one container, the factories for the PowerPoint drawing parser: routes, dispatch
 * routes, configurations, processors, contexts and output services for shapes, pictures, groups,
 * graphic frames, text bodies, paragraphs and font references. Most elements follow one pattern. A
 * configuration is built from the container itself, a dispatch route pairs that configuration with
 * ActiveDispatchRoutesService, and plain routes write into the shared DrawingContext.
 * DrawingContext, IllustrationProcessorContext and IllustrationContentLocator are marked
 * AsSingleInstance, so every factory resolving them receives the same object. Types resolved here
 * but not registered by this method, such as ActiveDispatchRoutesService or SlideContentLocator,
 * must already be in the same container when these factories run.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
    {   /// <summary>
        /// Registration point for all drawing processing routes.
        /// </summary>
    internal static class DrawingsRegistrar
        {
        
        /// <summary>
        /// Registration order does not follow dependency order. Each dependency is looked up inside
        /// its factory lambda, whose body runs only when that factory is invoked and not at the
        /// Register call.
        /// </summary>
        public static void Register(Container container)
            {   container.Register(c => new DrawingContext()).AsSingleInstance();
                // This route is registered above AlternateContentDispatchConfiguration, which it
                // resolves. That works because the Resolve call sits in the lambda body.
                container.Register(c => new AlternateContentDispatchRoute( c.Resolve<ActiveDispatchRoutesService>(),  c.Resolve<AlternateContentDispatchConfiguration>()));
                // Each dispatch configuration receives the container c itself rather than resolved
                // objects, so anything it resolves comes from this same container.
                container.Register(c => new AlternateContentDispatchConfiguration(c));
                // This constructor takes its configuration first and ActiveDispatchRoutesService
                // second, the reverse of AlternateContentDispatchRoute. Argument order varies
                // between dispatch routes, so check each constructor when editing a line.
                container.Register(c => new ChoiceTagDispatchRoute(c.Resolve<ChoiceTagDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
                container.Register(c => new ChoiceTagDispatchConfiguration(c));
                // This one shared context is passed to both illustration processors,
                // FontReferenceRoute, TextBodyRoute, DrawingParagraphDispatchRoute, GroupProcessor
                // and IllustrationContentLocator.
                container.Register(c => new IllustrationProcessorContext()).AsSingleInstance();
                // Compared with IllustrationWithoutTextBoxProcessor on the next line, this
                // processor also takes TextBoxDispatcherConfiguration,
                // FontReferenceDispatcherConfiguration and IllustrationHyperlinksContext.
                container.Register(c => new IllustrationWithTextBoxProcessor(c.Resolve<TextBoxDispatcherConfiguration>(), c.Resolve<FontReferenceDispatcherConfiguration>(),c.Resolve<IllustrationProcessorContext>(), c.Resolve<PowerPointParserContext>(), c.Resolve<AltTextParagraphUnitOutputService>(), c.Resolve<SlideContentLocator>(), c.Resolve<IllustrationHyperlinkProcessor>(), c.Resolve<IllustrationHyperlinksContext>(),c.Resolve<IllustrationContentLocator>()));
                // GraphicFrameProcessor, further down, is the factory in this method that resolves
                // this variant.
                container.Register(c => new IllustrationWithoutTextBoxProcessor(c.Resolve<IllustrationProcessorContext>(), c.Resolve<PowerPointParserContext>(), c.Resolve<AltTextParagraphUnitOutputService>(), c.Resolve<SlideContentLocator>(), c.Resolve<IllustrationHyperlinkProcessor>(), c.Resolve<IllustrationContentLocator>()));
                // ShapeRoute and PictureRoute take the same two arguments: the shared
                // DrawingContext and an IllustrationPositionSetter, which is registered at the end
                // of this method.
                container.Register(c => new ShapeRoute(c.Resolve<DrawingContext>(), c.Resolve<IllustrationPositionSetter>()));
                container.Register(c => new PictureRoute(c.Resolve<DrawingContext>(), c.Resolve<IllustrationPositionSetter>()));
                container.Register(c => new ShapeDispatchConfiguration(c));
                container.Register(c => new ShapeDispatchRoute(c.Resolve<ShapeDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
                // The text body store group and the font reference store group each register four
                // types: a configuration, a route, a dispatch route and an entity route. The
                // routes and entity routes take only DrawingContext.
                container.Register(c => new StoreTextBodyDispatchConfiguration(c));
                container.Register(c => new StoreTextBodyRoute(c.Resolve<DrawingContext>()));
                container.Register(c => new StoreTextBodyDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<StoreTextBodyDispatchConfiguration>()));
                container.Register(c => new StoreTextBodyEntityRoute(c.Resolve<DrawingContext>()));
                container.Register(c => new StoreFontReferenceDispatchConfiguration(c));
                container.Register(c => new StoreFontReferenceRoute(c.Resolve<DrawingContext>()));
                container.Register(c => new StoreFontReferenceDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(),c.Resolve<StoreFontReferenceDispatchConfiguration>()));
                container.Register(c => new StoreFontReferenceEntityRoute(c.Resolve<DrawingContext>()));
                // FontReferenceDispatcherConfiguration, taken by IllustrationWithTextBoxProcessor,
                // and FontReferenceDispatchConfiguration, taken by FontReferenceDispatchRoute and
                // registered two lines down, are separate types with separate registrations.
                container.Register(c => new FontReferenceDispatcherConfiguration(c));
                container.Register(c => new FontReferenceDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(),c.Resolve<FontReferenceDispatchConfiguration>()));
                container.Register(c => new FontReferenceDispatchConfiguration(c));
                // Unlike the store routes, FontReferenceRoute takes no DrawingContext. It takes
                // DrawingFormattingContext, ThemeContext and IllustrationProcessorContext.
                container.Register(c => new FontReferenceRoute(c.Resolve<DrawingFormattingContext>(), c.Resolve<ThemeContext>(), c.Resolve<IllustrationProcessorContext>()));
                // TextBoxDispatcherConfiguration feeds IllustrationWithTextBoxProcessor, while
                // TextBodyDispatchRoute on the next line uses TextBodyDispatchConfiguration, which
                // is registered two lines further on.
                container.Register(c => new TextBoxDispatcherConfiguration(c));
                container.Register(c => new TextBodyDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TextBodyDispatchConfiguration>()));
                container.Register(c => new TextBodyRoute(c.Resolve<DrawingFormattingContext>(),c.Resolve<IllustrationProcessorContext>(),c.Resolve<SlideContentLocator>()));
                container.Register(c => new TextBodyDispatchConfiguration(c));
                // Because IllustrationWithTextBoxProcessor is among its arguments, resolving a
                // paragraph route also builds that processor and its dependencies, including the
                // shared IllustrationContentLocator.
                container.Register(c => new DrawingParagraphRoute(c.Resolve<DrawingTextContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<DrawingRunPropertiesTagPairMerger>(), c.Resolve<TextBoxParagraphUnitOutputService>(),c.Resolve<SlideContentLocator>(),c.Resolve<IllustrationWithTextBoxProcessor>()));
                // The output services take the shared ContextInfoContext, so each paragraph unit
                // gets the contexts (slide, section, master page) entered around it.
                container.Register(c => new TextBoxParagraphUnitOutputService(c.Resolve<Func<IBilingualContentHandler>>(), c.Resolve<ISourceLanguageProvider>(), c.Resolve<DrawingTextContext>(), c.Resolve<ContextInfoContext>(), c.Resolve<GarletorFrameworkService>(),c.Resolve<DrawingTextParagraphFormattingService>(), c.Resolve<IllustrationContentLocator>()));
                // Besides the usual configuration and ActiveDispatchRoutesService, this dispatch
                // route takes SlideContentLocator, the shared IllustrationProcessorContext and
                // PowerPointParserContext.
                container.Register(c => new DrawingParagraphDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingParagraphDispatchConfiguration>(), c.Resolve<SlideContentLocator>(),c.Resolve<IllustrationProcessorContext>(), container.Resolve<PowerPointParserContext>()));
                container.Register(c => new DrawingParagraphDispatchConfiguration(c));
                container.Register(c => new NonVisualShapePropertiesDispatchConfiguration(c));
                container.Register(c => new NonVisualShapePropertiesDispatchRoute(c.Resolve<NonVisualShapePropertiesDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
                // Among the routes built on DrawingContext here, only this one also takes
                // PptxTextConversionService and PowerPointParserContext.
                container.Register(c => new NonVisualDrawingPropertiesRoute(c.Resolve<PowerPointParserContext>(), c.Resolve<DrawingContext>(), c.Resolve<PptxTextConversionService>()));
                container.Register(c => new NonVisualShapeDrawingPropertiesRoute(c.Resolve<DrawingContext>()));
                container.Register(c => new PlaceholderShapeRoute(c.Resolve<DrawingContext>()));
                container.Register(c => new ShapePropertiesDispatchConfiguration(c));
                // From here through GroupPropertiesDispatchRoute, six dispatch routes take
                // DispatchContext as their first argument. GraphicFrameDispatchRoute further down
                // does not.
                container.Register(c => new ShapePropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ShapePropertiesDispatchConfiguration>()));
                // ExtentRoute and OffsetRoute each take only the shared DrawingContext.
                container.Register(c => new ExtentRoute(c.Resolve<DrawingContext>()));
                container.Register(c => new OffsetRoute(c.Resolve<DrawingContext>()));
                container.Register(c => new PowerPointSpecialCharactersConvertor(c.Resolve<ICommonSettingsProvider>(), c.Resolve<GarletorFrameworkService>(),c.Resolve<PptxQuickTagBuilder>()));
                container.Register(c => new PictureDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<PictureDispatchConfiguration>()));
                container.Register(c => new PictureDispatchConfiguration(c));
                container.Register(c => new NonVisualPicturePropertiesDispatchConfiguration(c));
                container.Register(c => new NonVisualPicturePropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<NonVisualPicturePropertiesDispatchConfiguration>()));
                container.Register(c => new GroupDispatchConfiguration(c));
                container.Register(c => new GroupDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GroupDispatchConfiguration>()));
                container.Register(c => new GroupRoute(c.Resolve<DrawingContext>()));
                container.Register(c => new NonVisualGroupPropertiesDispatchConfiguration(c));
                container.Register(c => new NonVisualGroupPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<NonVisualGroupPropertiesDispatchConfiguration>()));
                // GroupProcessor takes ContextInfoService, whereas both paragraph unit output
                // services take ContextInfoContext. It also takes ISourceLanguageProvider and the
                // shared IllustrationContentLocator.
                container.Register(c => new GroupProcessor(c.Resolve<ISourceLanguageProvider>(),c.Resolve<IllustrationProcessorContext>(),c.Resolve<ContextInfoService>(),c.Resolve<PowerPointParserContext>(), c.Resolve<AltTextParagraphUnitOutputService>(), c.Resolve<SlideContentLocator>(),c.Resolve<IllustrationContentLocator>()));
                container.Register(c => new GroupPropertiesDispatchConfiguration(c));
                container.Register(c => new GroupPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GroupPropertiesDispatchConfiguration>()));
                // ShapeTreeRoute takes SlideContentLocator as well as the shared DrawingContext.
                container.Register(c => new ShapeTreeRoute(c.Resolve<DrawingContext>(),c.Resolve<SlideContentLocator>()));
                // This service also takes the shared ContextInfoContext.
                container.Register(c => new AltTextParagraphUnitOutputService(
                                                                                c.Resolve<GarletorFrameworkService>(),
                                                                                c.Resolve<Func<IBilingualContentHandler>>(),
                                                                                c.Resolve<IllustrationContentLocator>(),
                                                                                c.Resolve<ContextInfoContext>()));

                // The graphic frame group is a configuration, a dispatch route taking
                // ActiveDispatchRoutesService first, and a route writing into DrawingContext.
                container.Register(c => new GraphicFrameDispatchConfiguration(c));
                container.Register(c => new GraphicFrameDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GraphicFrameDispatchConfiguration>()));
                container.Register(c => new GraphicFrameRoute(c.Resolve<DrawingContext>()));

                // All the Resolve calls in this argument list run when the factory runs. Resolving
                // GraphicFrameProcessor therefore constructs the illustration, diagram, table,
                // chart and embedded file processors together with their own dependencies.
                container.Register(c => new GraphicFrameProcessor(c.Resolve<PowerPointParserContext>(),
                                                                  c.Resolve<SlideContentLocator>(),
                                                                  c.Resolve<IllustrationWithoutTextBoxProcessor>(),
                                                                  c.Resolve<DiagramContentProcessor>(),
                                                                  c.Resolve<TableContentProcessor>(),
                                                                  c.Resolve<ChartProcessor>(),
                                                                  c.Resolve<EmbeddedFileProcessor>()
                                                                  ));
                // Because this locator is registered as a single instance, the contexts and
                // services it is built from are those resolved on its first construction. Both
                // illustration processors, GroupProcessor and both paragraph unit output services
                // then share that one locator.
                container.Register(c => new IllustrationContentLocator(
                                                                        c.Resolve<IllustrationProcessorContext>(),
                                                                        c.Resolve<DiagramProcessorContext>(),
                                                                        c.Resolve<ChartProcessorContext>(),
                                                                        c.Resolve<IllustrationHyperlinksContext>(),
                                                                        c.Resolve<SlideContentLocator>(),
                                                                        c.Resolve<ContextInfoService>()

                                                                        )).AsSingleInstance();

                // IllustrationPositionSetter is not marked AsSingleInstance, unlike the locator
                // above. It is taken by ShapeRoute and PictureRoute and depends only on
                // SlideContentLocator.
                container.Register(c => new IllustrationPositionSetter(c.Resolve<SlideContentLocator>()));
            }
        }
    }
