/*
 * Registers one factory per dispatch configuration type with a Container, so the container can
 * build any of these configurations. Each registration pairs the type argument with a lambda that
 * calls that same type's constructor. The lambda passes its Container argument straight to the
 * constructor. The configurations come from several sub-namespaces imported above, so adding a
 * configuration from a new sub-namespace needs another using directive here as well as a line in
 * Register.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.ContentControls;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Equation;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.SymbolExtension;

    /// <summary>
    /// Holds no state; its single member only adds registrations to the Container handed to it, so
    /// the caller owns the container and decides when this runs.
    /// </summary>
    internal static class DispatchRegistrar
    {
        /// <summary>
        /// Makes one Register call per configuration type, in a fixed sequence with no branching,
        /// so the same container always receives the same set of registrations. Writing a lambda
        /// does not run its body, so no configuration is constructed by this method itself; a
        /// constructor runs only when the container invokes the lambda. A new configuration type is
        /// wired in by adding a line of the same shape, with the type argument and the constructed
        /// type kept identical.
        /// </summary>
        internal static void Register(Container container)
        {
            // Each lambda uses its own parameter c rather than the outer container variable, so it
            // captures no local from this method. The configuration receives whatever Container
            // the lambda is invoked with.
            container.Register<RubyTagDispatchConfiguration>(c => new RubyTagDispatchConfiguration(c));
            container.Register<RubyBaseTagDispatchConfiguration>(c => new RubyBaseTagDispatchConfiguration(c));
            // The type argument names the configuration type the registration is made for. The
            // lambda returns a new instance of exactly that type, so the registered type and the
            // built type match.
            container.Register<ExtensionListDispatchConfiguration>(c => new ExtensionListDispatchConfiguration(c));
            // The two graphic frame configurations are registered next to each other. Nothing in
            // this method makes one depend on the other being registered first.
            container.Register<GraphicFrame2DTransformDispatchConfiguration>(c => new GraphicFrame2DTransformDispatchConfiguration(c));
            container.Register<GraphicFrameDispatchConfiguration>(c => new GraphicFrameDispatchConfiguration(c));
            // The fallback, choice and alternate-content-for-properties configurations each get
            // their own entry. They are separate types, so none of them stands in for another.
            container.Register<FallbackDispatchConfiguration>(c => new FallbackDispatchConfiguration(c));
            container.Register<ChoiceOfSymbolExtensionDispatchConfiguration>(c => new ChoiceOfSymbolExtensionDispatchConfiguration(c));
            container.Register<AlternateContentForPropertiesDispatchConfiguration>(c => new AlternateContentForPropertiesDispatchConfiguration(c));
            // The document, body, header and footer configurations follow. Each is constructed
            // only through its own lambda, on the same pattern as every other line.
            container.Register<DocumentDispatchConfiguration>(c => new DocumentDispatchConfiguration(c));
            container.Register<BodyDispatchConfiguration>(c => new BodyDispatchConfiguration(c));
            container.Register<HeaderDispatchConfiguration>(c => new HeaderDispatchConfiguration(c));
            container.Register<FooterDispatchConfiguration>(c => new FooterDispatchConfiguration(c));
            // Covers the numbering-related configurations, from the numbering part down to levels
            // inside level overrides. AbstractNumberingDispatchCongifuration is registered under
            // that exact spelling, so any request for it must use the same name.
            container.Register<NumberingDispatchConfiguration>(c => new NumberingDispatchConfiguration(c));
            container.Register<NumberingLevelOverrideDispatchConfiguration>(c => new NumberingLevelOverrideDispatchConfiguration(c));
            container.Register<AbstractNumberingDispatchCongifuration>(c => new AbstractNumberingDispatchCongifuration(c));
            container.Register<NumberingDefinitionDispatchConfiguration>(c => new NumberingDefinitionDispatchConfiguration(c));
            container.Register<LevelDispatchConfiguration>(c => new LevelDispatchConfiguration(c));
            container.Register<LevelInLevelOverrideDispatchConfiguration>(c => new LevelInLevelOverrideDispatchConfiguration(c));
            // The glossary document configuration gets a single entry of its own, built the same
            // way as the main document configuration above.
            container.Register<GlossaryDocumentDispatchConfiguration>(c => new GlossaryDocumentDispatchConfiguration(c));
            // Covers the table configurations from table and table properties down to rows and
            // cells, plus a separate table field configuration. Each takes only the container.
            container.Register<TableDispatchConfiguration>(c => new TableDispatchConfiguration(c));
            container.Register<TablePropertiesDispatchConfiguration>(c => new TablePropertiesDispatchConfiguration(c));
            container.Register<TableFieldDispatchConfiguration>(c => new TableFieldDispatchConfiguration(c));
            container.Register<TableRowDispatchConfiguration>(c => new TableRowDispatchConfiguration(c));
            container.Register<TableCellDispatchConfiguration>(c => new TableCellDispatchConfiguration(c));
            // The simple and complex field configurations come in basic, complete and reduced
            // forms. Each form is a distinct type with its own registration, so the container can
            // build each one separately.
            container.Register<SimpleFieldCompleteConfiguration>(c => new SimpleFieldCompleteConfiguration(c));
            container.Register<SimpleFieldBasicConfiguration>(c => new SimpleFieldBasicConfiguration(c));
            container.Register<ComplexFieldBasicConfiguration>(c => new ComplexFieldBasicConfiguration(c));
            container.Register<ComplexFieldCompleteConfiguration>(c => new ComplexFieldCompleteConfiguration(c));
            container.Register<ComplexFieldReducedConfiguration>(c => new ComplexFieldReducedConfiguration(c));
            // The form field data, drop-down and text input configurations are registered as three
            // separate entries.
            container.Register<FormFieldDataDispatchConfiguration>(c => new FormFieldDataDispatchConfiguration(c));
            container.Register<DropDownFormFieldDispatchConfiguration>(c => new DropDownFormFieldDispatchConfiguration(c));
            container.Register<TextFormFieldInputDispatchConfiguration>(c => new TextFormFieldInputDispatchConfiguration(c));
            // Covers paragraphs and runs, including a reduced paragraph form and a variant of
            // paragraph properties used inside fields. Each variant is a separate type and needs
            // its own line.
            container.Register<ParagraphDispatchConfiguration>(c => new ParagraphDispatchConfiguration(c));
            container.Register<ParagraphReducedDispatchConfiguration>(c => new ParagraphReducedDispatchConfiguration(c));
            container.Register<TextRunDispatchConfiguration>(c => new TextRunDispatchConfiguration(c));
            container.Register<ParagraphPropertiesDispatchConfiguration>(c => new ParagraphPropertiesDispatchConfiguration(c));
            container.Register<ParagraphPropertiesInFieldsDispatchConfiguration>(c => new ParagraphPropertiesInFieldsDispatchConfiguration(c));
            container.Register<RunPropertiesDispatchConfiguration>(c => new RunPropertiesDispatchConfiguration(c));
            // From here to Objects2DTransformDispatchConfiguration come the embedded object,
            // drawing, shape, picture, group, anchor, canvas and text box configurations. The
            // types prefixed Old are registered alongside their counterparts without the prefix,
            // so both kinds can be built from the same container.
            container.Register<EmbeddedObjectDispatchConfiguration>(c => new EmbeddedObjectDispatchConfiguration(c));
            container.Register<DrawingDispatchConfiguration>(c => new DrawingDispatchConfiguration(c));
            container.Register<GraphicDispatchConfiguration>(c => new GraphicDispatchConfiguration(c));
            container.Register<GraphicDataDispatchConfiguration>(c => new GraphicDataDispatchConfiguration(c));
            container.Register<PictureDispatchConfiguration>(c => new PictureDispatchConfiguration(c));
            container.Register<ShapeDispatchConfiguration>(c => new ShapeDispatchConfiguration(c));
            container.Register<ShapePropertiesDispatchConfiguration>(c => new ShapePropertiesDispatchConfiguration(c));
            container.Register<ShapeGroupPropertiesDispatchConfiguration>(c => new ShapeGroupPropertiesDispatchConfiguration(c));
            container.Register<ShapePicturePropertiesDispatchConfiguration>(c => new ShapePicturePropertiesDispatchConfiguration(c));
            container.Register<OldGroupDispatchConfiguration>(c => new OldGroupDispatchConfiguration(c));
            container.Register<OldShapeDispatchConfiguration>(c => new OldShapeDispatchConfiguration(c));
            container.Register<OldShapeRepresentationsDispatchConfiguration>(c => new OldShapeRepresentationsDispatchConfiguration(c));
            container.Register<TextBoxContentDispatchConfiguration>(c => new TextBoxContentDispatchConfiguration(c));
            // The alternate content configuration and its choice and fallback children each get a
            // separate entry. They are distinct types from the fallback and
            // choice-of-symbol-extension configurations registered near the top.
            container.Register<AlternateContentDispatchConfiguration>(c => new AlternateContentDispatchConfiguration(c));
            container.Register<AlternateContentChoiceDispatchConfiguration>(c => new AlternateContentChoiceDispatchConfiguration(c));
            container.Register<AlternateContentFallbackDispatchConfiguration>(c => new AlternateContentFallbackDispatchConfiguration(c));
            container.Register<AnchorDispatchConfiguration>(c => new AnchorDispatchConfiguration(c));
            container.Register<GroupDispatchConfiguration>(c => new GroupDispatchConfiguration(c));
            container.Register<GroupShapeDispatchConfiguration>(c => new GroupShapeDispatchConfiguration(c));
            container.Register<OldPictureDispatchConfiguration>(c => new OldPictureDispatchConfiguration(c));
            container.Register<CanvasDispatchConfiguration>(c => new CanvasDispatchConfiguration(c));
            container.Register<ContentPartDispatchConfiguration>(c => new ContentPartDispatchConfiguration(c));
            container.Register<DocPropertiesDispatchConfiguration>(c => new DocPropertiesDispatchConfiguration(c));
            container.Register<NonVisualDrawingPropertiesDispatchConfiguration>(c => new NonVisualDrawingPropertiesDispatchConfiguration(c));
            container.Register<Objects2DTransformDispatchConfiguration>(c => new Objects2DTransformDispatchConfiguration(c));
            // Covers styles, endnotes, footnotes, hyperlinks, relationships, smart tags, comments,
            // inline items and inserted or deleted run content. Plural and singular forms, such as
            // comments and comment, are distinct types with separate entries.
            container.Register<StyleDispatchConfiguration>(c => new StyleDispatchConfiguration(c));
            container.Register<EndnotesDispatchConfiguration>(c => new EndnotesDispatchConfiguration(c));
            container.Register<FootnotesDispatchConfiguration>(c => new FootnotesDispatchConfiguration(c));
            container.Register<EndnoteDispatchConfiguration>(c => new EndnoteDispatchConfiguration(c));
            container.Register<FootnoteDispatchConfiguration>(c => new FootnoteDispatchConfiguration(c));
            container.Register<HyperlinkDispatchConfiguration>(c => new HyperlinkDispatchConfiguration(c));
            container.Register<RelationshipsDispatchConfiguration>(c => new RelationshipsDispatchConfiguration(c));
            container.Register<SmartTagDispatchConfiguration>(c => new SmartTagDispatchConfiguration(c));
            container.Register<CommentsDispatchConfiguration>(c => new CommentsDispatchConfiguration(c));
            container.Register<CommentDispatchConfiguration>(c => new CommentDispatchConfiguration(c));
            container.Register<InlineDispatchConfiguration>(c => new InlineDispatchConfiguration(c));
            container.Register<DeletedRunContentDispatchConfiguration>(c => new DeletedRunContentDispatchConfiguration(c));
            container.Register<InsertedRunContentDispatchConfiguration>(c => new InsertedRunContentDispatchConfiguration(c));
            // Covers diagram data models, points, point lists, point extensions, property sets,
            // connection lists and styles, together with the drawing paragraph, run, break,
            // persisted layout, shape tree and shape configurations. Each is built from the
            // container alone, like every other entry.
            container.Register<DiagramDataModelDispatchConfiguration>(c => new DiagramDataModelDispatchConfiguration(c));
            container.Register<DiagramPointDispatchConfiguration>(c => new DiagramPointDispatchConfiguration(c));
            container.Register<DiagramPointExtensionListDispatchConfiguration>(c => new DiagramPointExtensionListDispatchConfiguration(c));
            container.Register<DiagramPointExtensionDispatchConfiguration>(c => new DiagramPointExtensionDispatchConfiguration(c));
            container.Register<DiagramPointNonVisualDrawingPropertiesDispatchConfiguration>(c => new DiagramPointNonVisualDrawingPropertiesDispatchConfiguration(c));
            container.Register<DiagramPropertySetDispatchConfiguration>(c => new DiagramPropertySetDispatchConfiguration(c));
            container.Register<DiagramPointListDispatchConfiguration>(c => new DiagramPointListDispatchConfiguration(c));
            container.Register<DiagramShapePropertiesDispatchConfiguration>(c => new DiagramShapePropertiesDispatchConfiguration(c));
            container.Register<DiagramTextBodyDispatchConfiguration>(c => new DiagramTextBodyDispatchConfiguration(c));
            container.Register<DrawingParagraphDispatchConfiguration>(c => new DrawingParagraphDispatchConfiguration(c));
            container.Register<DrawingRunDispatchConfiguration>(c => new DrawingRunDispatchConfiguration(c));
            container.Register<DrawingRunPropertiesDispatchConfiguration>(c => new DrawingRunPropertiesDispatchConfiguration(c));
            container.Register<DrawingParagraphPropertiesDispatchConfiguration>(c => new DrawingParagraphPropertiesDispatchConfiguration(c));
            container.Register<DiagramStyleDispatchConfiguration>(c => new DiagramStyleDispatchConfiguration(c));
            container.Register<DrawingBreakDispatchConfiguration>(c => new DrawingBreakDispatchConfiguration(c));
            container.Register<DiagramConnectionListDispatchConfiguration>(c => new DiagramConnectionListDispatchConfiguration(c));
            container.Register<DrawingPersistLayoutDispatchConfiguration>(c => new DrawingPersistLayoutDispatchConfiguration(c));
            container.Register<DrawingShapeTreeDispatchConfiguration>(c => new DrawingShapeTreeDispatchConfiguration(c));
            container.Register<DrawingShapeDispatchConfiguration>(c => new DrawingShapeDispatchConfiguration(c));
            container.Register<DrawingShapePropertiesDispatchConfiguration>(c => new DrawingShapePropertiesDispatchConfiguration(c));
            // The settings configuration has a single entry of its own, built with the same
            // one-argument constructor pattern.
            container.Register<SettingsDispatchConfiguration>(c => new SettingsDispatchConfiguration(c));
            // Covers structured document tags, their content and inner XML, list content controls
            // and hyperlinks inside a table of contents. These entries follow the settings entry
            // in the fixed sequence.
            container.Register<StructuredDocumentTagDispatchConfiguration>(c => new StructuredDocumentTagDispatchConfiguration(c));
            container.Register<ListContentControlDispatchConfiguration>(c => new ListContentControlDispatchConfiguration(c));
            container.Register<StructuredDocumentTagContentDispatchConfiguration>(c => new StructuredDocumentTagContentDispatchConfiguration(c));
            container.Register<SdtContentInnerXmlDispatchConfiguration>(c => new SdtContentInnerXmlDispatchConfiguration(c));
            container.Register<HyperlinkInsideTableOfContentDispatchConfiguration>(c => new HyperlinkInsideTableOfContentDispatchConfiguration(c));
            // The office math paragraph, office math and math run configurations are registered as
            // three separate types.
            container.Register<OfficeMathParagraphDispatchConfiguration>(c => new OfficeMathParagraphDispatchConfiguration(c));
            container.Register<OfficeMathDispatchConfiguration>(c => new OfficeMathDispatchConfiguration(c));
            container.Register<MathRunDispatchConfiguration>(c => new MathRunDispatchConfiguration(c));
            // The chart text paragraph, chart title, chart title text and chart space
            // configurations come last. After this line every configuration named in this method
            // has a registration in the given container.
            container.Register<ChartTextParagraphDispatchConfiguration>(c => new ChartTextParagraphDispatchConfiguration(c));
            container.Register<TitleInChartDispatchConfiguration>(c => new TitleInChartDispatchConfiguration(c));
            container.Register<TitleInChartTextDispatchConfiguration>(c => new TitleInChartTextDispatchConfiguration(c));
            // Adding a configuration after this entry keeps the existing sequence unchanged.
            // Nothing in this method depends on where in the list a registration appears.
            container.Register<ChartSpaceDispatchConfiguration>(c => new ChartSpaceDispatchConfiguration(c));
        }
    }
}
