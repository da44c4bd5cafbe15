/*
 * Supplies names for parsing SmartArt diagrams in a Word package: qualified element names from the
 * DrawingML diagram (dgm:), drawing-persist (dsp:) and main (a:) namespaces, the r: attributes
 * that link a diagram to its parts, unprefixed attribute names and type values of diagram points
 * and connections, and string keys for parsed metadata. Five start and end tags for runs and text
 * are built once from the element names by the two private helpers.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    internal static class DrawingMLConstants
    {
        /// <summary>
        /// dgm:relIds is the element in the document body whose r:dm, r:lo, r:qs and r:cs
        /// attributes hold the relationship ids of the diagram's data, layout, quick-style and
        /// colors parts.
        /// </summary>
        public const string DiagramEntityName ="dgm:relIds";
        public const string DataModelRelationshipAttributeName = "r:dm";
        public const string ColorsRelationshipAttributeName = "r:cs";
        public const string LayoutRelationshipAttributeName = "r:lo";
        public const string QuickStylesRelationshipAttributeName = "r:qs";
        public const string DrawingMLPrefix = "a:";
        public const string DataModelEntityName = "dgm:dataModel";
        public const string BackgroundEntityName = "dgm:background";
        public const string ConnectionEntityName = "dgm:cxn";
        public const string ConnectionListEntityName = "dgm:cxnLst";
        public const string ExtensionListEntityName = "dgm:extLst";
        /// <summary>
        /// Although listed among dgm: names, the extension, font reference, paragraph, run and text
        /// elements belong to the main DrawingML namespace, hence the a: prefix.
        /// </summary>
        public const string ExtensionEntityName = "a:ext";
        public const string WholeEntityName = "dgm:whole";
        public const string PointListEntityName = "dgm:ptLst";
        public const string PointEntityName = "dgm:pt";
        public const string PropertySetEntityName = "dgm:prSet";
        public const string PresentationLayoutVariablesEntityName = "dgm:presLayoutVariables";
        public const string DiagramStyleEntityName = "dgm:style";
        public const string EffectReferenceEntityName = "dgm:effectRef";
        public const string FillReferenceEntityName = "dgm:fillRef";
        public const string LineReferenceEntityName = "dgm:lnRef";
        public const string FontReferenceEntityName = "a:fontRef";
        public const string ShapePropertiesEntityName = "dgm:spPr";
        public const string TextBodyEntityName = "dgm:t";
        public const string BodyPropertiesEntityName = "dgm:bodyPr";
        public const string ListStyleEntityName ="dgm:lstStyle";
        public const string ParagraphEntityName = "a:p";
        public const string BreakEntityName = "a:br";
        public const string ParagraphPropertiesEntityName ="a:pPr";
        public const string TextRunEntityName = "a:r";
        public const string TextEntityName = "a:t";
        public const string TextRunPropertiesEntityName = "a:rPr";
        public const string DiagramNonVisualDrawingProperties = "dgm14:cNvPr";
        /// <summary>
        /// The dsp: names address the drawing part that stores the diagram's last computed layout
        /// of shapes.
        /// </summary>
        public const string DrawingPersistLayoutEntityName = "dsp:drawing";
        public const string DataModelExtensionBlockEntityName = "dsp:dataModelExt";
        public const string DrawingShapeTreeEntityName = "dsp:spTree";
        public const string DrawingShapeEntityName = "dsp:sp";
        public const string DrawingShapePropertiesEntityName = "dsp:spPr";
        public const string DrawingObjectIdentifier = "relId";
        /// <summary>
        /// From here to ModelIdAttribute the values are plain metadata keys, not markup names.
        /// </summary>
        public const string DiagramPointHyperlinkTooltipKey = "DiagramPointHyperlinkTooltip";
        public const string DiagramIdMetaKey = "DiagramId";
        public const string DiagramPointIdKey = "DiagramPointId";
        public const string DiagramPropertyContentKey = "DiagramPropertyContent";
        public const string DiagramParagraphInitialOrderKey = "DiagramParagraphInitialOrder";
        public const string DiagramParagraphIdMetaKey = "DiagramParagraphId";
        public const string DataModelFileMetaKey = "DiagramDataModelFile";
        public const string FallbackDataModelFileMetaKey = "DiagramDataModelFileInFallback";
        public const string ChoiceDataModelFilePathMetaKey = "ChoiceDataModelFile";
        public const string DiagramRunKey = "DiagramRun";
        /// <summary>
        /// Unprefixed attribute names of dgm:pt and dgm:cxn; srcOrd and destOrd give a connection's
        /// order among the children of its source and destination points.
        /// </summary>
        public const string ModelIdAttribute = "modelId";
        public const string TypeAttribute = "type";
        public const string SourceIdAttribute = "srcId";
        public const string DestinationIdAttribute = "destId";
        public const string SourceOrderAttribute = "srcOrd";
        public const string DestinationOrderAttribute = "destOrd";
        public const string SiblingTransitionIdAttribute = "sibTransId";
        /// <summary>
        /// Type values: "doc" marks document points, "pres" presentation points, and "presOf" the
        /// connection that ties a presentation point to the content point it shows.
        /// </summary>
        public const string DiagramPointTypeDocument = "doc";
        public const string DiagramPointTypePresentation = "pres";
        public const string DiagramConnectionTypePresentationOf = "presOf";
        /// <summary>
        /// Built once at type initialisation from the const names, e.g. TextRunStartTag is
        /// "&lt;a:r&gt;" and TextRunPropertiesEndTag is "&lt;/a:rPr&gt;".
        /// </summary>
        public static readonly string TextRunPropertiesEndTag = EndTag(TextRunPropertiesEntityName);
        public static readonly string TextRunStartTag = StartTag(TextRunEntityName);
        public static readonly string TextRunEndTag = EndTag(TextRunEntityName);
        public static readonly string TextStartTag = StartTag(TextEntityName);
        public static readonly string TextEndTag = EndTag(TextEntityName);

        /// <summary>
        /// Wraps the name in angle brackets with no attributes, so the result matches only a bare
        /// start tag such as &lt;a:t&gt;, not &lt;a:t xml:space="preserve"&gt;.
        /// </summary>
        private static string StartTag(string tag)
        {
            return $"<{tag}>";
        }

        /// <summary>
        /// Produces the closing form, e.g. EndTag("a:t") gives "&lt;/a:t&gt;".
        /// </summary>
        private static string EndTag(string tag)
        {
            return $"</{tag}>";
        }
    }
}
