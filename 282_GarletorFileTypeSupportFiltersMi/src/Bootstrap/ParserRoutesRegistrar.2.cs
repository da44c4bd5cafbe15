/*
 * Registers a factory with the container for each parser route listed, and each factory builds its
 * route by resolving the constructor arguments from that same container when the factory runs.
 * Most entries come in pairs. A dispatch route gets the shared processing context, the
 * active-routes service and its own dispatch configuration, while the matching route gets the
 * consumers that act on the element. A few dispatch routes instead take a single configuration
 * service or extra configurations. The one structure built here is the file-root table, which maps
 * five root element names to the Handle method of a root dispatch route. Register has to run
 * before any of these route types is resolved from the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.FileRootEntity;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Style;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    /// <summary>
    /// Holds no state, only the static Register method, so nothing here depends on an instance of
    /// this class.
    /// </summary>
    internal class ParserRoutesRegistrar
    {
        /// <summary>
        /// Each lambda receives the container as c and calls Resolve inside its body, so those
        /// calls run when the factory is invoked, not when the lambda is written here. Calling this
        /// method a second time on one container repeats every Register call, and what that does to
        /// the earlier entries is decided by Container.
        /// </summary>
        public static void Register(Container container)
        {
            // The only route here whose single dependency is EntityScopeContext.
            container.Register(c => new ScopeContextRoute(c.Resolve<EntityScopeContext>()));
            // One of several routes built from DocxParserProcessingContext alone. The others are
            // SetEntityHandledRoute, MarkWhitespaceAsHandledRoute,
            // SaveParagraphPropertiesInnerXmlToContextRoute and DrawingRunRoute.
            container.Register(c => new EntityBatchRoute(c.Resolve<DocxParserProcessingContext>()));
            // Unlike the element dispatch routes below, DispatchRoute gets no dispatch
            // configuration object. It gets an IDispatcher and the paragraph output service
            // instead. It is the only registration here that resolves IDispatcher, and it resolves
            // it through the interface, so whichever implementation the container maps to
            // IDispatcher is what it receives.
            container.Register(c => new DispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ParagraphUnitOutputService>(), c.Resolve<IDispatcher>()));
            // The common dispatch shape: processing context, then ActiveDispatchRoutesService,
            // then a configuration type specific to the element. The argument positions are fixed
            // by each constructor. Because the three types differ, a swapped order fails to
            // compile instead of silently mixing them up.
            container.Register(c => new BodyDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<BodyDispatchConfiguration>()));
            // Field dispatch uses a dedicated configuration service in place of the
            // ActiveDispatchRoutesService plus configuration pair. ComplexFieldDispatchRoute below
            // follows the same two-argument form with its own service.
            container.Register(c => new SimpleFieldDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<SimpleFieldDispatchConfigurationService>()));
            // The only registration in this method chained with AsSingleInstance, which is applied
            // to whatever Register returns. If that makes the container reuse one
            // ComplexFieldRoute, the contexts and services it receives are the ones resolved on
            // the factory's first run. The ten arguments include two complex-field consumers: one
            // that only creates a placeholder and one that also extracts text. They also include
            // the hyperlink and no-translatable-content field services.
            container.Register(
                c => new ComplexFieldRoute(
                    c.Resolve<DocxParserProcessingContext>(),
                    c.Resolve<ReferenceContentContext>(),
                    c.Resolve<ComplexFieldParserProcessingContext>(),
                    c.Resolve<TrackChangesParserContext>(),
                    c.Resolve<FieldProcessorService>(),
                    c.Resolve<GenericInstructionTextProcessor>(),
                    c.Resolve<Consumers.Parser.Field.CreatePlaceholderForComplexFieldConsumer>(),
                    c.Resolve<HyperlinkComplexFieldService>(),
                    c.Resolve<FieldWithoutTranslatableContentService>(),
                    c.Resolve<Consumers.Parser.Field.CreatePlaceholderAndExtractTextForComplexFieldConsumer>()))
                .AsSingleInstance();

            // Takes the complex-field context, FieldProcessorService and the placeholder-only
            // consumer, but not DocxParserProcessingContext. That placeholder consumer type is the
            // same one ComplexFieldRoute receives.
            container.Register(c => new ComplexFieldWithoutTranslatableContentRoute(c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<FieldProcessorService>(), c.Resolve<Consumers.Parser.Field.CreatePlaceholderForComplexFieldConsumer>()));
            // Two-argument dispatch form, matching the simple-field dispatch route above, with
            // ComplexFieldDispatchConfigurationService.
            container.Register(c => new ComplexFieldDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ComplexFieldDispatchConfigurationService>()));
            // Compared with ComplexFieldRoute, this route takes FieldScopeContextService and no
            // TrackChangesParserContext. Its second consumer creates a placeholder with a value
            // and extracts text, rather than the complex-field variant.
            container.Register(c => new SimpleFieldRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ReferenceContentContext>(),
                c.Resolve<SimpleFieldParserProcessingContext>(),
                c.Resolve<FieldProcessorService>(),
                c.Resolve<FieldScopeContextService>(),
                c.Resolve<Consumers.Parser.Field.CreatePlaceholderForSimpleFieldConsumer>(),
                c.Resolve<Consumers.Parser.Field.CreatePlaceholderWithValueAndExtractTextForSimpleFieldConsumer>()));

            // Unlike the complex-field counterpart, which reuses the placeholder consumer, the
            // simple-field variant gets its own SimpleFieldWithoutTranslatableContentConsumer.
            container.Register(c => new SimpleFieldWithoutTranslatableContentRoute(c.Resolve<SimpleFieldParserProcessingContext>(), c.Resolve<Consumers.Parser.SimpleFieldWithoutTranslatableContentConsumer>()));
            // Paragraph, text-run and inserted-run-content dispatch all resolve
            // ProcessDispatchConfigurationService rather than an element-specific configuration.
            container.Register(c => new ParagraphDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ProcessDispatchConfigurationService>()));
            // ParagraphRoute receives the complex-field context and not
            // DocxParserProcessingContext. It gets the output service together with a pre-output
            // consumer and a post-output consumer.
            container.Register(c => new ParagraphRoute(c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<ParagraphUnitOutputService>(), c.Resolve<Consumers.Parser.PreOutputParagraphConsumer>(), c.Resolve<Consumers.Parser.PostOutputParagraphConsumer>()));
            container.Register(c => new TextRunDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ProcessDispatchConfigurationService>()));
            // The widest run-level route: eleven dependencies covering illustrations, styles,
            // complex fields, tag-pair-to-placeholder conversion, hidden text and paragraph
            // output. It also takes three tag-pair consumers, for endnote formatting, footnote
            // formatting and comment-reference content.
            container.Register(c => new TextRunRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<IllustrationParserProcessingContext>(),
                c.Resolve<StyleProcessingContext>(),
                c.Resolve<ComplexFieldParserProcessingContext>(),
                c.Resolve<ConvertTagPairTextToPlaceholderService>(),
                c.Resolve<Consumers.Parser.TrackEndnoteFormattingTagPairConsumer>(),
                c.Resolve<Consumers.Parser.TrackFootnoteFormattingTagPairConsumer>(),
                c.Resolve<Consumers.Parser.RemoveCommentReferenceContentFormattingTagPairConsumer>(),
                c.Resolve<HiddenTextService>(),
                c.Resolve<ParagraphUnitOutputService>(),
                c.Resolve<IllustrationParserProcessorService>()));

            // Paragraph and run properties each have their own dispatch configuration type.
            container.Register(c => new ParagraphPropertiesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ParagraphPropertiesDispatchConfiguration>()));
            // The only dispatch route in this method that is also given a consumer,
            // RunPropertiesConsumer, as a fourth argument.
            container.Register(c => new RunPropertiesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<RunPropertiesDispatchConfiguration>(), c.Resolve<Consumers.Parser.RunPropertiesConsumer>()));
            // Built without DocxParserProcessingContext: only the active-routes service and its
            // configuration.
            container.Register(c => new EmbeddedObjectDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<EmbeddedObjectDispatchConfiguration>()));
            container.Register(c => new DrawingRunPropertiesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingRunPropertiesDispatchConfiguration>()));
            // The argument order here puts the two consumers first and the contexts last, which is
            // the reverse of most registrations in this method. Each position must still match the
            // DrawingRunPropertiesRoute constructor.
            container.Register(
                c => new DrawingRunPropertiesRoute(
                    c.Resolve<Consumers.Parser.Formatting.DrawingML.DrawingFontColorConsumer>(),
                    c.Resolve<Consumers.Parser.DrawingML.DrawingRunPropertiesConsumer>(),
                    c.Resolve<DocxParserProcessingContext>(),
                    c.Resolve<EntityScopeContext>()));

            // Drawing, inline, anchor, graphic and graphic-data each get a dispatch route in the
            // common three-argument shape.
            container.Register(c => new DrawingDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingDispatchConfiguration>()));
            container.Register(c => new InlineDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<InlineDispatchConfiguration>()));
            // DrawingRoute and the picture, shape, group and canvas routes below each wrap exactly
            // one consumer and receive no context.
            container.Register(c => new DrawingRoute(c.Resolve<Consumers.Parser.DrawingConsumer>()));
            container.Register(c => new AnchorDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<AnchorDispatchConfiguration>()));
            container.Register(c => new GraphicDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GraphicDispatchConfiguration>()));
            // Same three-argument dispatch shape as the lines above.
            container.Register(c => new GraphicDataDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<GraphicDataDispatchConfiguration>()));

            // Picture dispatch in the common shape; PictureRoute follows with its consumer.
            container.Register(c => new PictureDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<PictureDispatchConfiguration>()));

            // Single-consumer route for pictures.
            container.Register(c => new PictureRoute(c.Resolve<Consumers.Parser.PictureConsumer>()));
            // The Old-prefixed picture, group and shape entries have their own dispatch
            // configurations and consumers, separate from the non-prefixed ones.
            container.Register(c => new OldPictureDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<OldPictureDispatchConfiguration>()));
            container.Register(c => new ShapeDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ShapeDispatchConfiguration>()));
            container.Register(c => new ShapeRoute(c.Resolve<Consumers.Parser.ShapeConsumer>()));
            // Group dispatch and its consumer route, followed by the group-shape pair.
            container.Register(c => new GroupDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<GroupDispatchConfiguration>()));

            // Single-consumer route for groups.
            container.Register(c => new GroupRoute(c.Resolve<Consumers.Parser.GroupConsumer>()));

            // Group-shape dispatch in the common shape.
            container.Register(c => new GroupShapeDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<GroupShapeDispatchConfiguration>()));

            // Single-consumer route for group shapes.
            container.Register(c => new GroupShapeRoute(c.Resolve<Consumers.Parser.GroupShapeConsumer>()));
            // Old-prefixed group dispatch and its single-consumer route.
            container.Register(c => new OldGroupDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<OldGroupDispatchConfiguration>()));
            container.Register(c => new OldGroupRoute(c.Resolve<Consumers.Parser.OldGroupConsumer>()));
            container.Register(c => new OldPictureRoute(c.Resolve<Consumers.Parser.OldPictureConsumer>()));
            // Canvas dispatch and its single-consumer route.
            container.Register(c => new CanvasDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<CanvasDispatchConfiguration>()));
            container.Register(c => new CanvasRoute(c.Resolve<Consumers.Parser.CanvasConsumer>()));
            // Document-properties dispatch and its single-consumer route.
            container.Register(c => new DocPropertiesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DocPropertiesDispatchConfiguration>()));
            container.Register(c => new DocPropertiesRoute(c.Resolve<Consumers.Parser.DocPropertiesConsumer>()));

            // Non-visual drawing properties dispatch in the common shape.
            container.Register(c => new NonVisualDrawingPropertiesDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<NonVisualDrawingPropertiesDispatchConfiguration>()));

            // The plain non-visual properties route uses the consumer from Consumers.Parser. The
            // diagram-point route on the next registration takes the DrawingML variant. The two
            // are separate types with separate consumers.
            container.Register(c => new NonVisualDrawingPropertiesRoute(c.Resolve<Consumers.Parser.NonVisualDrawingPropertiesConsumer>()));

            container.Register(c => new DiagramPointNonVisualDrawingPropertiesRoute(c.Resolve<Consumers.Parser.DrawingML.DiagramPointNonVisualDrawingPropertiesConsumer>()));
            // Built from the processing context alone.
            container.Register(c => new SetEntityHandledRoute(c.Resolve<DocxParserProcessingContext>()));
            // Single-consumer route for signature lines.
            container.Register(c => new SignatureLineRoute(c.Resolve<Consumers.Parser.SignatureLineConsumer>()));
            // Old-prefixed shape dispatch in the common shape.
            container.Register(c => new OldShapeDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<OldShapeDispatchConfiguration>()));

            // OldShapeRoute and OldShapeRepresentationsRoute both take ProcessStyleConsumer as
            // their second argument, in addition to their own consumer.
            container.Register(c => new OldShapeRoute(
                c.Resolve<Consumers.Parser.OldShapeConsumer>(),
                c.Resolve<Consumers.Parser.ShapeStyle.ProcessStyleConsumer>()));

            // Old-prefixed shape-representations dispatch in the common shape.
            container.Register(c => new OldShapeRepresentationsDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<OldShapeRepresentationsDispatchConfiguration>()));

            // Same ProcessStyleConsumer second argument as OldShapeRoute.
            container.Register(c => new OldShapeRepresentationsRoute(
                c.Resolve<Consumers.Parser.OldShapeRepresentationsConsumer>(),
                c.Resolve<Consumers.Parser.ShapeStyle.ProcessStyleConsumer>()));
            // Text-box content dispatch in the common shape.
            container.Register(c => new TextBoxContentDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TextBoxContentDispatchConfiguration>()));
            // Alternate content, its choice branch and its fallback branch each get a dispatch
            // route. Of the two branches, only the fallback also gets a consumer-backed route in
            // this method.
            container.Register(c => new AlternateContentDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<AlternateContentDispatchConfiguration>()));
            container.Register(c => new AlternateContentRoute(c.Resolve<Consumers.Parser.AlternateContentConsumer>()));
            container.Register(c => new AlternateContentChoiceDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<AlternateContentChoiceDispatchConfiguration>()));
            container.Register(c => new AlternateContentFallbackDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<AlternateContentFallbackDispatchConfiguration>()));
            container.Register(c => new AlternateContentFallbackRoute(c.Resolve<Consumers.Parser.AlternateContentFallbackConsumer>()));

            // Fourteen arguments: three contexts followed by eleven formatting consumers. The
            // unsupported, boolean-value and string-value consumers are shared by type with
            // DrawingFormattingRoute. Here they come in the order unsupported, boolean, string.
            container.Register(c => new FormattingRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<FormattingProcessingContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<Consumers.Parser.Formatting.UnsupportedFormattingConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.FormattingWithBooleanValueConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.FormattingWithStringValueConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.UnderlineConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.StrikethroughConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.RunFontsConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.FontSizeConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.VerticalTextAlignmentConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.CapsConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.RunStyleConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.TextOutlineTypeConsumer>()));

            // Reuses three consumer types from FormattingRoute, but in a different order:
            // unsupported, drawing font name, string value, boolean value. Each factory must
            // follow its own constructor's parameter list.
            container.Register(c => new DrawingFormattingRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<FormattingProcessingContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<Consumers.Parser.Formatting.UnsupportedFormattingConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.DrawingML.DrawingFontNameConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.FormattingWithStringValueConsumer>(),
                c.Resolve<Consumers.Parser.Formatting.FormattingWithBooleanValueConsumer>(),
                c.Resolve<Consumers.Parser.DrawingML.DrawingTextOutlineConsumer>()));

            // DrawingTextRoute below takes a subset of these dependencies. It omits the
            // special-characters consumer and the paragraph-style font consumer.
            container.Register(c => new TextRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<Consumers.Parser.TextConsumer>(),
                c.Resolve<Consumers.Parser.SpecialCharactersConsumer>(),
                c.Resolve<Consumers.Parser.SpecialFontConsumer>(),
                c.Resolve<Consumers.Parser.SpecialParagraphStyleFontConsumer>(),
                c.Resolve<FormattingService>()));

            // TabRoute takes EntityScopeContext, while PositionalTabRoute next takes only the
            // processing context and its consumer.
            container.Register(c => new TabRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<Consumers.Parser.TabConsumer>()));

            // Two arguments only: processing context and consumer.
            container.Register(c => new PositionalTabRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<Consumers.Parser.PositionalTabConsumer>()));

            // Table, table row and table cell are registered as dispatch routes only, each with
            // its own configuration.
            container.Register(c => new TableDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<TableDispatchConfiguration>()));

            // Table-row dispatch in the common shape.
            container.Register(c => new TableRowDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<TableRowDispatchConfiguration>()));

            // Table-cell dispatch in the common shape.
            container.Register(c => new TableCellDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<TableCellDispatchConfiguration>()));

            // Takes five contexts and no consumer: processing, entity scope, complex field, track
            // changes and style. Besides ComplexFieldRoute, it is the only route here that
            // resolves TrackChangesParserContext.
            container.Register(c => new FieldCodeTextRoute(
             c.Resolve<DocxParserProcessingContext>(),
             c.Resolve<EntityScopeContext>(),
             c.Resolve<ComplexFieldParserProcessingContext>(),
             c.Resolve<TrackChangesParserContext>(),
             c.Resolve<StyleProcessingContext>()));

            // Symbol handling goes through SymbolTagConsumer with the processing and scope
            // contexts.
            container.Register(c => new SymbolRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<Consumers.Parser.SymbolTagConsumer>()));
            // The endnote and footnote reference routes mirror each other. Each takes its own note
            // context and consumer, and both share FootnoteAndEndnoteFileProcessorService.
            container.Register(c => new EndnoteReferenceRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<EndnoteParserProcessingContext>(), c.Resolve<Consumers.Parser.EndnoteReferenceConsumer>(), c.Resolve<FootnoteAndEndnoteFileProcessorService>()));
            container.Register(c => new FootnoteReferenceRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<FootnoteParserProcessingContext>(), c.Resolve<Consumers.Parser.FootnoteReferenceConsumer>(), c.Resolve<FootnoteAndEndnoteFileProcessorService>()));
            // The one registration with a runtime argument. The caller supplies a string array
            // when resolving, and the factory hands that array to the constructor as is, with no
            // copy or check. A null array reaches the constructor unchanged.
            container.Register<MarkEntityAsHandledRoute, string[]>((c, s) => new MarkEntityAsHandledRoute(c.Resolve<DocxParserProcessingContext>(), s));
            container.Register(c => new MarkWhitespaceAsHandledRoute(c.Resolve<DocxParserProcessingContext>()));
            // BreakRoute takes both the simple and the special break consumer. DrawingBreakRoute
            // below takes only the simple one.
            container.Register(c => new BreakRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<Consumers.Parser.SimpleBreakConsumer>(), c.Resolve<Consumers.Parser.SpecialBreakConsumer>()));
            // Drawing break dispatch in the common shape.
            container.Register(c => new DrawingBreakDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingBreakDispatchConfiguration>()));
            container.Register(c => new DrawingBreakRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.SimpleBreakConsumer>()));
            // Carriage returns use their own consumer.
            container.Register(c => new CarriageReturnRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.CarriageReturnConsumer>()));
            // Diagram data model, connection and extension-block routes each pair the processing
            // context with one DrawingML consumer.
            container.Register(c => new DiagramDataModelRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.DrawingML.DiagramDataModelConsumer>()));

            // Diagram connection list dispatch in the common shape.
            container.Register(c => new DiagramConnectionListDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<DiagramConnectionListDispatchConfiguration>()));

            container.Register(c => new DiagramConnectionRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.DrawingML.DiagramConnectionConsumer>()));
            container.Register(c => new DrawingDataModelExtensionBlockRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.DrawingML.DrawingDataModelExtensionBlockConsumer>()));

            // Persist layout, shape tree, shape and shape properties under drawing are dispatch
            // routes with their own configurations.
            container.Register(c => new DrawingPersistLayoutDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<DrawingPersistLayoutDispatchConfiguration>()));

            // Drawing shape-tree dispatch in the common shape.
            container.Register(c => new DrawingShapeTreeDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingShapeTreeDispatchConfiguration>()));
            container.Register(c => new DrawingShapeDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingShapeDispatchConfiguration>()));
            container.Register(c => new DrawingShapePropertiesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingShapePropertiesDispatchConfiguration>()));

            // One of four routes here that resolve GarletorFrameworkService. The others are
            // RunPropertiesDefaultStyleRoute, ParagraphSkippedRoute and EmbeddedObjectRoute.
            container.Register(c => new HyphenRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<GarletorFrameworkService>(),
                c.Resolve<EntityScopeContext>()));

            // Has no DocxParserProcessingContext, only the active-routes service and
            // NotHandledDispatchConfiguration.
            container.Register(c => new NotHandledElementRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<NotHandledDispatchConfiguration>()));
            // Built from the processing context alone.
            container.Register(c => new SaveParagraphPropertiesInnerXmlToContextRoute(c.Resolve<DocxParserProcessingContext>()));
            // Style-processing routes through ExtractHiddenPropertyValueRoute all resolve
            // StyleProcessingContext. Their argument positions for it differ per constructor.
            container.Register(c => new ParagraphStyleRoute(c.Resolve<StyleProcessingContext>(), c.Resolve<DocxParserProcessingContext>()));
            container.Register(c => new ExtractStyleRoute(c.Resolve<StyleProcessingContext>(), c.Resolve<Consumers.Parser.Style.ExtractStyleConsumer>()));
            container.Register(c => new MarkParagraphAsListItemRoute(c.Resolve<StyleProcessingContext>(), c.Resolve<NumberingService>()));
            // This route and the header, footer, core-properties and styles root dispatch routes
            // below are the targets of the FileRootEntitiesRouter table.
            container.Register(c => new DocumentFileRootDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DocumentDispatchConfiguration>()));
            container.Register(c => new HeaderFileRootDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<HeaderDispatchConfiguration>()));
            // Takes the style context alone.
            container.Register(c => new AddExtractedStyleInCollectionRoute(c.Resolve<StyleProcessingContext>()));
            // Takes three style-attribute consumers and no context at all.
            container.Register(c => new StyleAttributesRoute(
                c.Resolve<Consumers.Parser.Style.StyleIdAttributeConsumer>(),
                c.Resolve<Consumers.Parser.Style.IsDefaultAttributeConsumer>(),
                c.Resolve<Consumers.Parser.Style.StyleTypeAttributeConsumer>()));

            // EntityScopeContext comes first here, ahead of the processing context.
            container.Register(c => new CorePropertiesRoute(c.Resolve<EntityScopeContext>(), c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.CorePropertiesConsumer>()));
            // Reading the style name and handling run properties inside a style each use only
            // StyleProcessingContext.
            container.Register(c => new ReadStyleNameRoute(c.Resolve<StyleProcessingContext>()));
            container.Register(c => new RunPropertiesInStyleRoute(c.Resolve<StyleProcessingContext>()));

            // Takes the style context, its consumer and the entity scope context.
            container.Register(c => new ExtractHiddenPropertyValueRoute(
                c.Resolve<StyleProcessingContext>(),
                c.Resolve<Consumers.Parser.Style.HiddenPropertyConsumer>(),
                c.Resolve<EntityScopeContext>()));

            // Same two contexts as MarkSmartTagChildrenAsHandledRoute further down.
            container.Register(c => new MarkStylesChildrenAsHandledRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<EntityScopeContext>()));
            // Pairs the processing context with the bidi override and embedding consumer.
            container.Register(c => new BidiOverrideAndEmbeddedRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.BidiOverrideAndEmbeddedConsumer>()));
            // The endnotes and footnotes collections, and each single endnote and footnote, get
            // their own dispatch configuration.
            container.Register(c => new EndnotesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<EndnotesDispatchConfiguration>()));
            container.Register(c => new FootnotesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<FootnotesDispatchConfiguration>()));
            container.Register(c => new EndnoteDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<EndnoteDispatchConfiguration>()));
            container.Register(c => new FootnoteDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<FootnoteDispatchConfiguration>()));
            // EndnoteRoute and FootnoteRoute share FootnoteAndEndnoteService but each resolves its
            // own note context.
            container.Register(c => new EndnoteRoute(c.Resolve<EndnoteParserProcessingContext>(), c.Resolve<FootnoteAndEndnoteService>()));
            container.Register(c => new FootnoteRoute(c.Resolve<FootnoteParserProcessingContext>(), c.Resolve<FootnoteAndEndnoteService>()));
            // Takes two configurations, a general hyperlink one and one for hyperlinks inside a
            // table of contents. It also receives the complex-field context, unlike the other
            // dispatch routes.
            container.Register(c => new HyperlinkDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<HyperlinkDispatchConfiguration>(), c.Resolve<HyperlinkInsideTableOfContentDispatchConfiguration>()));

            // Takes two on-click consumers, one general and one for diagram points. It also takes
            // the relationship file service and the relationship context that RelationshipRoute
            // also resolves.
            container.Register(c => new HyperlinkOnClickRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<RelationshipFilesProcessorService>(),
                c.Resolve<Consumers.Parser.HyperlinkOnClickConsumer>(),
                c.Resolve<Consumers.Parser.DrawingML.DiagramPointHyperlinkOnClickConsumer>(),
                c.Resolve<RelationshipParserContext>()));

            // Smart-tag dispatch in the common shape.
            container.Register(c => new SmartTagDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<SmartTagDispatchConfiguration>()));
            container.Register(c => new MarkSmartTagChildrenAsHandledRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<EntityScopeContext>()));
            // Shares RelationshipFilesProcessorService with HyperlinkOnClickRoute and
            // DiagramRoute.
            container.Register(c => new HyperlinkRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<Consumers.Parser.HyperlinkConsumer>(), c.Resolve<RelationshipFilesProcessorService>()));
            // Relationships dispatch in the common shape; RelationshipRoute takes the relationship
            // context and the processing context.
            container.Register(c => new RelationshipsDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<RelationshipsDispatchConfiguration>()));
            container.Register(c => new RelationshipRoute(c.Resolve<RelationshipParserContext>(), c.Resolve<DocxParserProcessingContext>()));
            // Footer and core-properties root dispatch routes feed the table below.
            container.Register(c => new FooterFileRootDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<FooterDispatchConfiguration>()));
            container.Register(c => new CorePropertiesFileRootDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<CorePropertiesDispatchConfiguration>()));
            // Styles root dispatch uses StyleDispatchConfiguration.
            container.Register(c => new StylesFileRootDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<StyleDispatchConfiguration>()));
            // The run-property defaults in styles read GarletorFrameworkService as well as the
            // style and scope contexts.
            container.Register(c => new RunPropertiesDefaultStyleRoute(c.Resolve<EntityScopeContext>(), c.Resolve<StyleProcessingContext>(), c.Resolve<GarletorFrameworkService>()));

            // Each route is resolved when this factory runs, and its Handle method is bound into
            // the dictionary. The router keeps those route instances for as long as it lives. Keys
            // compare case-sensitively as ordinal strings, so an entity named "w:hdr" maps to
            // HeaderFileRootDispatchRoute.Handle, while "W:hdr" has no entry. A duplicate key
            // would make the collection initializer throw when the factory runs. A root type
            // reaches a dispatch route through this router only if its name is added here.
            container.Register(c => new FileRootEntitiesRouter(new Dictionary<string, Action<Entity>>
            {
                { "w:document", c.Resolve<DocumentFileRootDispatchRoute>().Handle },
                { "cp:coreProperties", c.Resolve<CorePropertiesFileRootDispatchRoute>().Handle },
                { "w:hdr", c.Resolve<HeaderFileRootDispatchRoute>().Handle },
                { "w:ftr", c.Resolve<FooterFileRootDispatchRoute>().Handle },
                { "w:styles", c.Resolve<StylesFileRootDispatchRoute>().Handle }
            }));

            // Takes comment context and file service plus four consumers: comment range, comment
            // creation, merging of nested comments, and paragraph-unit structuring for comments.
            container.Register(c => new CommentRangeRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<CommentParserProcessingContext>(),
                c.Resolve<CommentFileProcessorService>(),
                c.Resolve<Consumers.Parser.CommentRangeConsumer>(),
                c.Resolve<Consumers.Parser.CreateDrarovexCommentConsumer>(),
                c.Resolve<Consumers.Parser.MergeNestedDrarovexCommentsConsumer>(),
                c.Resolve<Consumers.Parser.StructureParagraphUnitForCommentConsumer>()));

            // Comments collection and single comment each get a dispatch configuration.
            container.Register(c => new CommentsDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<CommentsDispatchConfiguration>()));
            container.Register(c => new CommentDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<CommentDispatchConfiguration>()));
            // CommentRoute resolves ReferenceContentContext, as do both field routes and
            // CommentReferenceRoute.
            container.Register(c => new CommentRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<CommentParserProcessingContext>(), c.Resolve<ReferenceContentContext>()));
            // BookmarkRoute shares IllustrationParserProcessingContext with TextRunRoute and
            // DiagramRoute.
            container.Register(c => new BookmarkRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<Consumers.Parser.BookmarkConsumer>()));
            // Deleted content dispatch uses its own configuration, while inserted content dispatch
            // uses ProcessDispatchConfigurationService.
            container.Register(c => new DeletedRunContentDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DeletedRunContentDispatchConfiguration>()));
            container.Register(c => new InsertedRunContentDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ProcessDispatchConfigurationService>()));
            // DeletedRunContentConsumer and InsertedRunContentConsumer are also resolved by the
            // range start and end routes near the end of this method.
            container.Register(c => new DeletedRunContentRoute(c.Resolve<Consumers.Parser.DeletedRunContentConsumer>()));
            container.Register(c => new InsertedRunContentRoute(c.Resolve<Consumers.Parser.InsertedRunContentConsumer>()));

            // Shares CommentMarkerConsumer and CreateDrarovexCommentConsumer with
            // ParagraphSkippedRoute, but lists them in the opposite order. It also takes the
            // endnote and footnote formatting cleanup consumers.
            container.Register(c => new ParagraphUnitProcessedRoute(
              c.Resolve<DocxParserProcessingContext>(),
              c.Resolve<CommentParserProcessingContext>(),
              c.Resolve<FormattingProcessingContext>(),
              c.Resolve<Consumers.Parser.CommentMarkerConsumer>(),
              c.Resolve<Consumers.Parser.CreateDrarovexCommentConsumer>(),
              c.Resolve<Consumers.Parser.EndnoteFormattingCleanupConsumer>(),
              c.Resolve<Consumers.Parser.FootnoteFormattingCleanupConsumer>()));

            // Skipped paragraphs still get comment markers and comment creation, and they also
            // take the output service and GarletorFrameworkService.
            container.Register(c => new ParagraphSkippedRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<CommentParserProcessingContext>(),
                c.Resolve<ParagraphUnitOutputService>(),
                c.Resolve<GarletorFrameworkService>(),
                c.Resolve<Consumers.Parser.CreateDrarovexCommentConsumer>(),
                c.Resolve<Consumers.Parser.CommentMarkerConsumer>()));

            // Shares the comment context and CommentFileProcessorService with CommentRangeRoute,
            // plus ReferenceContentContext.
            container.Register(
                c => new CommentReferenceRoute(
                    c.Resolve<DocxParserProcessingContext>(),
                    c.Resolve<CommentParserProcessingContext>(),
                    c.Resolve<ReferenceContentContext>(),
                    c.Resolve<CommentFileProcessorService>()));

            // Receives a consumer factory rather than a consumer instance.
            container.Register(c => new ReferenceContentRoute(c.Resolve<ReferenceContentConsumerFactory>()));
            // Theme, theme elements, color scheme and font scheme each get their own dispatch
            // configuration.
            container.Register(c => new ThemeDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ThemeDispatchConfiguration>()));
            container.Register(c => new ThemeElementsDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ThemeElementsDispatchConfiguration>()));
            container.Register(c => new ColorSchemeDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ColorSchemeDispatchConfiguration>()));
            container.Register(c => new FontSchemeDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<FontSchemeDispatchConfiguration>()));
            // Uses the theme ColorSchemeConsumer from the DrawingML formatting namespace.
            container.Register(c => new ColorSchemeRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.Formatting.DrawingML.Themes.ColorSchemeConsumer>()));
            // MajorFontRoute and MinorFontRoute take identical dependency lists: theme context,
            // font scheme service, scope context and processing context.
            container.Register(c => new MajorFontRoute(c.Resolve<Context.DrawingML.ThemeContext>(), c.Resolve<FontSchemeService>(), c.Resolve<EntityScopeContext>(), c.Resolve<DocxParserProcessingContext>()));
            container.Register(c => new MinorFontRoute(c.Resolve<Context.DrawingML.ThemeContext>(), c.Resolve<FontSchemeService>(), c.Resolve<EntityScopeContext>(), c.Resolve<DocxParserProcessingContext>()));

            // Nine arguments, covering theme and settings as well as relationships and
            // illustrations. It is the only route here that resolves SettingsContext and
            // SettingsFileProcessorService. It also takes two diagram consumers, a general one and
            // one for fallback content.
            container.Register(c => new DiagramRoute(
                c.Resolve<RelationshipFilesProcessorService>(),
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<IllustrationParserProcessingContext>(),
                c.Resolve<Consumers.Parser.DrawingML.DiagramConsumer>(),
                c.Resolve<Consumers.Parser.DrawingML.DiagramInFallbackConsumer>(),
                c.Resolve<Context.DrawingML.ThemeContext>(),
                c.Resolve<ThemeFileProcessorService>(),
                c.Resolve<SettingsContext>(),
                c.Resolve<SettingsFileProcessorService>()));

            // Diagram data model, point and point list dispatch routes in the common shape.
            container.Register(c => new DiagramDataModelDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramDataModelDispatchConfiguration>()));
            container.Register(c => new DiagramPointDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramPointDispatchConfiguration>()));
            container.Register(c => new DiagramPointListDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramPointListDispatchConfiguration>()));

            // Diagram point extension list dispatch in the common shape.
            container.Register(c => new DiagramPointExtensionListDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<DiagramPointExtensionListDispatchConfiguration>()));

            // Each remaining diagram element type here has its own dispatch configuration:
            // extension, non-visual properties, shape properties, text body, property set and
            // style.
            container.Register(c => new DiagramPointExtensionDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramPointExtensionDispatchConfiguration>()));
            container.Register(c => new DiagramPointNonVisualDrawingPropertiesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramPointNonVisualDrawingPropertiesDispatchConfiguration>()));
            container.Register(c => new DiagramShapePropertiesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramShapePropertiesDispatchConfiguration>()));
            container.Register(c => new DiagramTextBodyDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramTextBodyDispatchConfiguration>()));
            container.Register(c => new DiagramPropertySetDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramPropertySetDispatchConfiguration>()));
            container.Register(c => new DiagramStyleDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DiagramStyleDispatchConfiguration>()));
            // The scope context comes first, then the processing context and the font reference
            // consumer.
            container.Register(c => new DrawingFontReferenceRoute(c.Resolve<EntityScopeContext>(), c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.Formatting.DrawingML.DrawingFontReferenceConsumer>()));
            container.Register(c => new DrawingParagraphDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingParagraphDispatchConfiguration>()));
            // The only route here that resolves DiagramParserContext; it pairs that context with
            // the paragraph output service.
            container.Register(c => new DrawingParagraphRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ParagraphUnitOutputService>(), c.Resolve<Context.DrawingML.DiagramParserContext>()));
            container.Register(c => new DiagramPointRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.DrawingML.DiagramPointConsumer>()));
            container.Register(c => new DrawingParagraphPropertiesRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<EntityScopeContext>()));

            // Drawing paragraph properties dispatch in the common shape.
            container.Register(c => new DrawingParagraphPropertiesDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<DrawingParagraphPropertiesDispatchConfiguration>()));
            // DrawingRunRoute takes only the processing context.
            container.Register(c => new DrawingRunDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingRunDispatchConfiguration>()));
            container.Register(c => new DrawingRunRoute(c.Resolve<DocxParserProcessingContext>()));
            container.Register(c => new DrawingShapeRoute(c.Resolve<Consumers.Parser.DrawingML.DrawingShapeConsumer>()));
            // A subset of TextRoute's dependencies: text consumer, special font consumer and
            // FormattingService.
            container.Register(c => new DrawingTextRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<Consumers.Parser.TextConsumer>(),
                c.Resolve<Consumers.Parser.SpecialFontConsumer>(),
                c.Resolve<FormattingService>()));

            // SettingsDispatchRoute and ColorSchemeMappingRoute cover the settings part.
            container.Register(c => new SettingsDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<SettingsDispatchConfiguration>()));
            container.Register(c => new ColorSchemeMappingRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.Settings.ColorSchemeMappingConsumer>()));
            // Takes offset and extents consumers and no context.
            container.Register(c => new ObjectPositionRoute(c.Resolve<Consumers.Parser.ShapeStyle.ObjectOffsetConsumer>(), c.Resolve<Consumers.Parser.ShapeStyle.ObjectExtentsConsumer>()));
            // Two-dimensional transform and shape-properties dispatch each use their own
            // configuration.
            container.Register(c => new Objects2DTransformDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<Objects2DTransformDispatchConfiguration>()));
            container.Register(c => new ShapePropertiesDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ShapePropertiesDispatchConfiguration>()));

            // Shape group properties dispatch in the common shape.
            container.Register(c => new ShapeGroupPropertiesDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<ShapeGroupPropertiesDispatchConfiguration>()));

            // Shape picture properties dispatch in the common shape.
            container.Register(c => new ShapePicturePropertiesDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<ShapePicturePropertiesDispatchConfiguration>()));

            // AbsolutePositionOffsetRoute and RelativeAlignmentRoute pair the scope context with a
            // ShapeStyle consumer.
            container.Register(c => new AbsolutePositionOffsetRoute(c.Resolve<EntityScopeContext>(), c.Resolve<Consumers.Parser.ShapeStyle.AbsolutePositionOffsetConsumer>()));

            // Structured document tag dispatch in the common shape.
            container.Register(c => new StructuredDocumentTagDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<StructuredDocumentTagDispatchConfiguration>()));

            // Takes two configurations, one for tag content and one for its inner XML. It also
            // takes ContentControlParserContext, which most content-control routes below resolve.
            container.Register(c => new StructuredDocumentTagContentDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ContentControlParserContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<StructuredDocumentTagContentDispatchConfiguration>(),
                c.Resolve<SdtContentInnerXmlDispatchConfiguration>()));

            // List content control dispatch in the common shape.
            container.Register(c => new ListContentControlDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ListContentControlDispatchConfiguration>()));
            container.Register(c => new StructuredDocumentTagContentRoute(c.Resolve<Consumers.Parser.ContentControls.StructuredDocumentTagContentConsumer>()));
            // Both inner-XML save routes take the same two contexts, in opposite order.
            container.Register(c => new SaveStructuredDocumentTagContentInnerXmlToContextRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ContentControlParserContext>()));
            container.Register(c => new SaveStructuredDocumentTagInnerXmlToContextRoute(c.Resolve<ContentControlParserContext>(), c.Resolve<DocxParserProcessingContext>()));
            container.Register(c => new StructuredDocumentTagRoute(c.Resolve<Consumers.Parser.ContentControls.StructuredDocumentTagConsumer>()));
            // ListItemRoute and TitleRoute both resolve SubParagraphUnitService; TitleRoute also
            // takes the complex-field context.
            container.Register(c => new ListItemRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ContentControlParserContext>(), c.Resolve<SubParagraphUnitService>()));
            container.Register(c => new TagRoute(c.Resolve<ContentControlParserContext>()));
            container.Register(c => new TitleRoute(c.Resolve<ContentControlParserContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<SubParagraphUnitService>()));
            // Data binding uses only the content-control context.
            container.Register(c => new DataBindingRoute(c.Resolve<ContentControlParserContext>()));
            container.Register(c => new ContentControlLockingSettingRoute(c.Resolve<ContentControlParserContext>(), c.Resolve<DocxParserProcessingContext>()));
            container.Register(c => new RelativeAlignmentRoute(c.Resolve<EntityScopeContext>(), c.Resolve<Consumers.Parser.ShapeStyle.RelativeAlignmentConsumer>()));
            // Takes the content-control context and the processing context.
            container.Register(c => new RemoveEmptyTagRoute(c.Resolve<ContentControlParserContext>(), c.Resolve<DocxParserProcessingContext>()));
            // OfficeMathParagraphRoute and OfficeMathRoute take the same two dependencies,
            // including EquationConsumer.
            container.Register(c => new OfficeMathParagraphRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.Equation.EquationConsumer>()));

            // Office math paragraph dispatch in the common shape.
            container.Register(c => new OfficeMathParagraphDispatchRoute(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<OfficeMathParagraphDispatchConfiguration>()));

            container.Register(c => new OfficeMathRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<Consumers.Parser.Equation.EquationConsumer>()));
            // Math and math-run dispatch routes each use their own configuration.
            container.Register(c => new OfficeMathDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<OfficeMathDispatchConfiguration>()));
            container.Register(c => new MathRunDispatchRoute(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<MathRunDispatchConfiguration>()));
            // Range start and end for deleted and inserted content reuse the consumers of
            // DeletedRunContentRoute and InsertedRunContentRoute.
            container.Register(c => new DeletedRangeStartRoute(c.Resolve<Consumers.Parser.DeletedRunContentConsumer>()));
            container.Register(c => new DeletedRangeEndRoute(c.Resolve<Consumers.Parser.DeletedRunContentConsumer>()));
            container.Register(c => new InsertedRangeStartRoute(c.Resolve<Consumers.Parser.InsertedRunContentConsumer>()));
            container.Register(c => new InsertedRangeEndRoute(c.Resolve<Consumers.Parser.InsertedRunContentConsumer>()));
            // This and the content-control routes through ShowingPlaceholderRoute take
            // ContentControlParserContext alone.
            container.Register(c => new SaveSdtContentOpeningXmlRoute(c.Resolve<ContentControlParserContext>()));
            container.Register(c => new DateRoute(c.Resolve<ContentControlParserContext>()));
            container.Register(c => new CheckBoxStructureDocumentTagRoute(c.Resolve<ContentControlParserContext>()));
            container.Register(c => new ComboBoxContentControlRoute(c.Resolve<ContentControlParserContext>()));
            container.Register(c => new DropDownListContentControlRoute(c.Resolve<ContentControlParserContext>()));
            container.Register(c => new PictureStructuredDocumentTagRoute(c.Resolve<ContentControlParserContext>()));
            container.Register(c => new ShowingPlaceholderRoute(c.Resolve<ContentControlParserContext>()));
            // The embedded object route and its inner-XML save route both resolve
            // EmbeddedObjectParserContext. Only the embedded object route also gets the processing
            // context and GarletorFrameworkService.
            container.Register(c => new EmbeddedObjectRoute(c.Resolve<EmbeddedObjectParserContext>(), c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
            container.Register(c => new SaveEmbeddedObjectInnerXmlRoute(c.Resolve<EmbeddedObjectParserContext>()));
        }
    }
}
