/*
 * Collects names for SmartArt diagram parts. The r:dm, r:cs, r:lo and r:qs attributes on
 * dgm:relIds link to the data model, colors, layout and quick styles parts. It also covers the
 * data model elements (points, connections, text bodies built from DrawingML paragraphs and runs)
 * and the dsp elements of the drawing persist layout. The rest are metadata keys, attribute names
 * and type values for points and connections, plus start and end tags built from the element
 * names.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants.DrawingML
{
    internal static class DrawingMLConstants
    {
        /// <summary>
        /// Element whose relationship attributes below point to the diagram's data model, colors,
        /// layout and quick style parts.
        /// </summary>
        public const string DiagramEntityName = "dgm:relIds";
        public const string DataModelRelationshipAttributeName = "r:dm";
        public const string ColorsRelationshipAttributeName = "r:cs";
        public const string LayoutRelationshipAttributeName = "r:lo";
        public const string QuickStylesRelationshipAttributeName = "r:qs";

        /// <summary>
        /// The prefix of DrawingML main elements such as a:p and a:r.
        /// </summary>
        public const string DrawingMLPrefix = "a:";

        /// <summary>
        /// Elements of the diagram data model.
        /// </summary>
        public const string DataModelEntityName = "dgm:dataModel";
        public const string BackgroundEntityName = "dgm:background";
        public const string ConnectionEntityName = "dgm:cxn";
        public const string ConnectionListEntityName = "dgm:cxnLst";
        public const string ExtensionListEntityName = "dgm:extLst";
        public const string ExtensionEntityName = "a:ext";
        public const string WholeEntityName = "dgm:whole";
        public const string PointListEntityName = "dgm:ptLst";

        /// <summary>
        /// A single point (node) in the data model's point list.
        /// </summary>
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
        public const string ListStyleEntityName = "dgm:lstStyle";

        /// <summary>
        /// DrawingML text inside a point's text body, from paragraph down to run properties.
        /// </summary>
        public const string ParagraphEntityName = "a:p";
        public const string BreakEntityName = "a:br";
        public const string ParagraphPropertiesEntityName = "a:pPr";
        public const string TextRunEntityName = "a:r";
        public const string TextEntityName = "a:t";
        public const string TextRunPropertiesEntityName = "a:rPr";
        public const string DiagramNonVisualDrawingProperties = "dgm14:cNvPr";

        /// <summary>
        /// Elements of the drawing persist layout part, which carries the laid-out shapes.
        /// </summary>
        public const string DrawingPersistLayoutEntityName = "dsp:drawing";
        public const string DataModelExtensionBlockEntityName = "dsp:dataModelExt";
        public const string DrawingShapeTreeEntityName = "dsp:spTree";
        public const string DrawingShapeEntityName = "dsp:sp";
        public const string DrawingShapePropertiesEntityName = "dsp:spPr";

        /// <summary>
        /// Attribute name used to identify a drawing object.
        /// </summary>
        public const string DrawingObjectIdentifier = "relId";

        public const string DiagramPointHyperlinkTooltipKey = "DiagramPointHyperlinkTooltip";

        /// <summary>
        /// Metadata keys for a diagram's identity, its paragraphs, their order and grouping, and
        /// the files of its parts.
        /// </summary>
        public const string DiagramIdMetaKey = "DiagramId";
        public const string DiagramParagraphIdMetaKey = "DiagramParagraphId";
        public const string DiagramOrderGroupMetaKey = "DiagramOrderGroup";
        public const string DiagramPropertyContentKey = "DiagramPropertyContent";

        public const string DataModelFileMetaKey = "DiagramDataModelFile";
        public const string DataModelFileInFallbackMetaKey = "DiagramDataModelFileInFallback";
        public const string ColorsFileMetaKey = "DiagramColorsFile";
        public const string LayoutFileMetaKey = "DiagramLayoutFile";
        public const string QuickStyleFileMetaKey = "DiagramQuickStyleFile";
        public const string DiagramPointIdKey = "DiagramPointId";
        public const string DiagramParagraphInitialOrderKey = "DiagramParagraphInitialOrder";

        /// <summary>
        /// Attribute names on points and connections carry no prefix.
        /// </summary>
        public const string ModelIdAttribute = "modelId";
        public const string TypeAttribute = "type";
        public const string SourceIdAttribute = "srcId";
        public const string DestinationIdAttribute = "destId";
        public const string SourceOrderAttribute = "srcOrd";
        public const string DestinationOrderAttribute = "destOrd";
        public const string SiblingTransitionIdAttribute = "sibTransId";

        /// <summary>
        /// Point type values "doc" and "pres", and connection type values "presOf" and "presParOf".
        /// </summary>
        public const string DiagramPointTypeDocument = "doc";
        public const string DiagramPointTypePresentation = "pres";
        public const string DiagramConnectionTypePresentationOf = "presOf";
        public const string DiagramConnectionTypePresentationParentOf = "presParOf";

        /// <summary>
        /// Builds a start tag from a qualified name, so "a:r" gives "&lt;a:r&gt;".
        /// </summary>
        private static string StartTag(string tag)
        {
            return string.Format("<{0}>", tag);
        }

        /// <summary>
        /// Builds an end tag, so "a:rPr" gives "&lt;/a:rPr&gt;".
        /// </summary>
        private static string EndTag(string tag)
        {
            return string.Format("</{0}>", tag);
        }

        /// <summary>
        /// Built from const names, so the values do not depend on the order of static
        /// initialization. The results are "&lt;/a:rPr&gt;", "&lt;a:r&gt;", "&lt;/a:r&gt;",
        /// "&lt;a:t&gt;" and "&lt;/a:t&gt;".
        /// </summary>
        public static readonly string TextRunPropertiesEndTag = EndTag(TextRunPropertiesEntityName);
        public static readonly string TextRunStartTag = StartTag(TextRunEntityName);
        public static readonly string TextRunEndTag = EndTag(TextRunEntityName);
        public static readonly string TextStartTag = StartTag(TextEntityName);
        public static readonly string TextEndTag = EndTag(TextEntityName);
    }
}
