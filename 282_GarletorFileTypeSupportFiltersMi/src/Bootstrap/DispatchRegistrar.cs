/*
 * Fills a dependency container with one factory per dispatch configuration, so later lookups can
 * build the configuration objects that route document elements. Each factory lambda receives the
 * container as `c` and passes it to the configuration's constructor, which lets a configuration
 * resolve its own collaborators from the same container. The registrations cover main document
 * parts, tables, fields, drawings, legacy shapes, alternate content, notes, comments, DrawingML
 * diagrams and themes, settings, content controls, table-of-contents variants and math.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    /// <summary>
    /// Holds only a static entry point. It keeps no state of its own, so every effect of a call
    /// lands in the container passed in.
    /// </summary>
    internal class DispatchRegistrar
    {
        /// <summary>
        /// Calling this with a null container throws `NullReferenceException` at the first
        /// `Register` call. Each lambda captures nothing from this method; it only uses the
        /// container it is handed when invoked.
        /// </summary>
        internal static void Register(Container container)
        { 
            // Main document parts come first: the document, its body, and the header and footer
            // parts that hold content outside the body.
            container.Register(c => new DocumentDispatchConfiguration(c));
            container.Register(c => new BodyDispatchConfiguration(c));
            container.Register(c => new HeaderDispatchConfiguration(c));
            container.Register(c => new FooterDispatchConfiguration(c));
            // Tables are registered as a chain of table, row and cell, matching how those elements
            // nest inside one another.
            container.Register(c => new TableDispatchConfiguration(c));
            container.Register(c => new TableRowDispatchConfiguration(c));
            container.Register(c => new TableCellDispatchConfiguration(c));
            // Fields get three configurations. The simple-field variant without translatable
            // content is registered separately from the plain simple field, and complex fields
            // have their own entry.
            container.Register(c => new SimpleFieldDispatchConfiguration(c));
            container.Register(c => new SimpleFieldWithoutTranslatableContentDispatchConfiguration(c));
            container.Register(c => new ComplexFieldDispatchConfiguration(c));
            // Paragraph and text run configurations sit next to their property configurations, so
            // paragraph and run formatting elements are also covered.
            container.Register(c => new ParagraphDispatchConfiguration(c));
            container.Register(c => new TextRunDispatchConfiguration(c));
            container.Register(c => new ParagraphPropertiesDispatchConfiguration(c));
            container.Register(c => new RunPropertiesDispatchConfiguration(c));
            // Embedded objects and the drawing, graphic, graphic-data, picture and shape chain
            // each get a configuration, along with the shape property variants.
            container.Register(c => new EmbeddedObjectDispatchConfiguration(c));
            container.Register(c => new DrawingDispatchConfiguration(c));
            container.Register(c => new GraphicDispatchConfiguration(c));
            container.Register(c => new GraphicDataDispatchConfiguration(c));
            container.Register(c => new PictureDispatchConfiguration(c));
            container.Register(c => new ShapeDispatchConfiguration(c));
            container.Register(c => new ShapePropertiesDispatchConfiguration(c));
            container.Register(c => new ShapeGroupPropertiesDispatchConfiguration(c));
            container.Register(c => new ShapePicturePropertiesDispatchConfiguration(c));
            // Configurations named `Old...` cover group, shape, shape-representation and picture
            // elements in a separate family from the drawing-based shapes registered above.
            container.Register(c => new OldGroupDispatchConfiguration(c));
            container.Register(c => new OldShapeDispatchConfiguration(c));
            container.Register(c => new OldShapeRepresentationsDispatchConfiguration(c));
            container.Register(c => new TextBoxContentDispatchConfiguration(c));
            // Alternate content is split into the container element plus its choice and fallback
            // branches, each with its own configuration.
            container.Register(c => new AlternateContentDispatchConfiguration(c));
            container.Register(c => new AlternateContentChoiceDispatchConfiguration(c));
            container.Register(c => new AlternateContentFallbackDispatchConfiguration(c));
            container.Register(c => new AnchorDispatchConfiguration(c));
            container.Register(c => new GroupDispatchConfiguration(c));
            container.Register(c => new GroupShapeDispatchConfiguration(c));
            container.Register(c => new OldPictureDispatchConfiguration(c));
            container.Register(c => new CanvasDispatchConfiguration(c));
            container.Register(c => new DocPropertiesDispatchConfiguration(c));
            container.Register(c => new NonVisualDrawingPropertiesDispatchConfiguration(c));
            container.Register(c => new Objects2DTransformDispatchConfiguration(c));
            // This is the one factory that does not pass `c` to its constructor, so this
            // configuration cannot resolve anything from the container.
            container.Register(c => new NotHandledDispatchConfiguration());
            container.Register(c => new StyleDispatchConfiguration(c));
            container.Register(c => new CorePropertiesDispatchConfiguration(c));
            // Endnotes and footnotes are each registered twice: once for the collection part and
            // once for a single note. Comments follow the same pattern below.
            container.Register(c => new EndnotesDispatchConfiguration(c));
            container.Register(c => new FootnotesDispatchConfiguration(c));
            container.Register(c => new EndnoteDispatchConfiguration(c));
            container.Register(c => new FootnoteDispatchConfiguration(c));
            container.Register(c => new HyperlinkDispatchConfiguration(c));
            container.Register(c => new RelationshipsDispatchConfiguration(c));
            container.Register(c => new SmartTagDispatchConfiguration(c));
            container.Register(c => new CommentsDispatchConfiguration(c));
            container.Register(c => new CommentDispatchConfiguration(c));
            container.Register(c => new InlineDispatchConfiguration(c));
            // Deleted and inserted run content get their own configurations.
            container.Register(c => new DeletedRunContentDispatchConfiguration(c));
            container.Register(c => new InsertedRunContentDispatchConfiguration(c));
            // The partly qualified names in this section resolve against the enclosing
            // `Garletor.FileTypeSupport.Filters.MicrosoftOffice` namespace. None of the `using`
            // directives above imports `DrawingML`, so these names must be qualified this way.
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramDataModelDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramPointDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramPointExtensionListDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramPointExtensionDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramPointNonVisualDrawingPropertiesDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramPropertySetDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramPointListDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramShapePropertiesDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramTextBodyDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingParagraphDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingRunDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingRunPropertiesDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingParagraphPropertiesDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramStyleDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingBreakDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DiagramConnectionListDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingPersistLayoutDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingShapeTreeDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingShapeDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.DrawingShapePropertiesDispatchConfiguration(c));
            // Theme, theme elements, color scheme and font scheme come from a `Themes`
            // sub-namespace under DrawingML.
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.Themes.ThemeDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.Themes.ThemeElementsDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.Themes.ColorSchemeDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.DrawingML.Themes.FontSchemeDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.SettingsDispatchConfiguration(c));
            // Content controls are registered as the structured document tag, a list control, the
            // tag's content and its inner XML.
            container.Register(c => new Routes.DispatchConfiguration.ContentControls.StructuredDocumentTagDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.ContentControls.ListContentControlDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.ContentControls.StructuredDocumentTagContentDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.ContentControls.SdtContentInnerXmlDispatchConfiguration(c));
            // These table-of-contents variants duplicate the hyperlink, paragraph, inserted run
            // content and text run configurations registered earlier. This gives elements inside a
            // table of contents their own configuration instead of the general one.
            container.Register(c => new Routes.DispatchConfiguration.HyperlinkInsideTableOfContentDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.ParagraphInsideTableOfContentDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.InsertedRunContentInsideTableOfContentDispatchConfiguration(c));
            container.Register(c => new Routes.DispatchConfiguration.TextRunInsideTableOfContentDispatchConfiguration(c));
            // The unqualified math configurations resolve through the `Equation` `using` directive
            // at the top of the file.
            container.Register(c => new OfficeMathParagraphDispatchConfiguration(c));
            container.Register(c => new OfficeMathDispatchConfiguration(c));
            container.Register(c => new MathRunDispatchConfiguration(c));
        }
    }
}
