/*
 * Gathers the prefixed element and attribute names used to find illustrations in Word XML, both
 * DrawingML (wp, pic, wps, wpg, wpc, a, c) and legacy VML (w:pict and v: names). It also holds
 * lowercase labels for kinds of illustration, two composite format strings, and the string keys
 * under which illustration data is stored as metadata. Several constants share the same text, so a
 * comparison against one also matches the other.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    internal static class IllustrationConstants
    {
        public const string Picture = "pic:pic";
        public const string Shape = "wps:wsp";
        public const string Group = "wpg:wgp";
        public const string GroupShape = "wpg:grpSp";
        public const string Canvas = "wpc:wpc";
        public const string ChartReference = "c:chart";
        public const string ContentPart = "w14:contentPart";
        public const string Inline = "wp:inline";
        public const string Anchor = "wp:anchor";
        public const string Graphic = "a:graphic";
        public const string GraphicData = "a:graphicData";
        public const string GraphicFrame = "wpg:graphicFrame";
        public const string DocProperties = "wp:docPr";
        public const string PictureNonVisualDrawingProperties = "pic:cNvPr";
        public const string ShapeNonVisualDrawingProperties = "wps:cNvPr";
        public const string GroupNonVisualDrawingProperties = "wpg:cNvPr";
        public const string ShapePictureProperties = "pic:spPr";
        public const string ShapeGroupProperties = "wpg:grpSpPr";
        public const string ShapeProperties = "wps:spPr";
        /// <summary>
        /// Lowercase labels with no namespace prefix, kept apart from the qualified XML names
        /// above.
        /// </summary>
        public const string PictureDisplay = "picture";
        public const string ShapeDisplay = "shape";
        public const string GroupDisplay = "group";
        public const string DiagramDisplay = "smartart";
        public const string ChartDisplay = "chart";
        public const string NameDisplay = "name";
        public const string HyperlinkUriDisplay = "hyperlink";
        public const string HyperlinkTooltipDisplay = "tooltip";
        public const string InkDisplay = "ink";
        /// <summary>
        /// Composite format where slot 0 is the tag name and slot 1 the name value, so formatting
        /// with picture and Logo yields &lt;picture name="Logo"&gt;. A quote inside slot 1 is
        /// inserted as is.
        /// </summary>
        public const string IllustrationPlaceholderTag = "<{0} name=\"{1}\">";
        public const string IdAttribute = "id";
        public const string NameAttribute = "name";
        /// <summary>
        /// Same text as HrefTooltipAttribute, so the two constants are interchangeable in
        /// comparisons.
        /// </summary>
        public const string TitleAttribute = "title";
        public const string DescriptionAttribute = "descr";
        public const string AltAttribute = "alt";
        public const string HrefAttribute = "href";
        public const string HrefTooltipAttribute = "title";
        public const string StringAttribute = "string";
        public const string HyperlinkOnClickName = "a:hlinkClick";
        /// <summary>
        /// Same text as HyperlinkTooltipDisplay.
        /// </summary>
        public const string HyperlinkToolTipAttribute = "tooltip";
        /// <summary>
        /// Metadata keys from here on. Some values differ from their field names, such as
        /// IllustrationPropertyKey holding AlternativeProperty, so lookups must use the constant
        /// rather than the field name.
        /// </summary>
        public const string IllustrationPropertyIdKey = "IllustrationPropertyId";
        public const string IllustrationPropertyFallbackIdKey = "IllustrationPropertyFallbackId";
        public const string IllustrationHyperlinkKey = "IllustrationHyperlinkKey";
        public const string IllustrationPropertyKey = "AlternativeProperty";
        public const string ParagraphUnitSourceKey = "ParagraphUnitSourceKey";
        public const string IllustrationContentParagraphName = "IllustrationContentParagraph";
        public const string IllustrationPlaceholderContentKey = "IllustrationPlaceholderContent";
        public const string IllustrationParagraphKey = "IllustrationParagraph";
        public const string InnerIllustrationKey = "PictureOrDiagramInsideIllustration";
        /// <summary>
        /// Slot 0 takes the title and slot 1 the description, so Chart1 and Sales give Title:
        /// Chart1 - Description: Sales.
        /// </summary>
        public const string OldIllustrationAlternativeText = "Title: {0} - Description: {1}";
        public const string ChoiceContent = "ChoiceContent";
        /// <summary>
        /// Ends in an underscore, so appending an index such as 2 yields ChoiceContent_2, which is
        /// distinct from the plain ChoiceContent key.
        /// </summary>
        public const string ChoiceContentWithIndex = "ChoiceContent_";
        public const string OldPicture = "w:pict";
        /// <summary>
        /// Same string as one entry of OldShapeRepresentations, so a v:rect element matches both.
        /// </summary>
        public const string Rectangle = "v:rect";
        public const string Drawing = "w:drawing";
        public const string OldShape = "v:shape";
        public const string OldGroup = "v:group";
        public const string TextPath = "v:textpath";
        public const string NewIllustrationParagraphKey = "NewIllustrationParagraph";
        public const string AttributeNameToReplaceMetaKey = "AttributeNameToReplaceMetaKey";
        public const string AltTextAndHyperlinkPositionMetaKey = "AltTextAndHyperlinkEntityPosition";
        public const string PathToOriginFileMetaKey = "PathToOriginFile";
        public const string FallbackStartsAtMetaKey = "FallbackStartsAt";
        public const string FallbackEndsAtMetaKey = "FallbackEndsAt";

        public const string LockedCanvasName = "lc:lockedCanvas";

        /// <summary>
        /// Eight legacy VML shape element names, stored with their v: prefix, so matching by exact
        /// string needs the document to use that prefix.
        /// </summary>
        public static readonly List<string> OldShapeRepresentations = new List<string>
        {
            "v:arc",
            "v:curve",
            "v:image",
            "v:line",
            "v:oval",
            "v:polyline",
            "v:rect",
            "v:roundrect"
        };
    }
}
