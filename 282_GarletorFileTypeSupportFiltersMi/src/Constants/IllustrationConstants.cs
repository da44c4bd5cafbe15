using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    /// <summary>
    /// Contains Markup constants for the illustrations.
    /// </summary>
    internal static class IllustrationConstants
    {
        /// <summary>
        /// Represents the picture XML element.
        /// </summary>
        public const string Picture = "pic:pic";

        /// <summary>
        /// Represents the shape XML element.
        /// </summary>
        public const string Shape = "wps:wsp";

        /// <summary>
        /// Represents the group XML element.
        /// </summary>
        public const string Group = "wpg:wgp";

        /// <summary>
        /// Represents the group shape XML element.
        /// </summary>
        public const string GroupShape = "wpg:grpSp";

        /// <summary>
        /// Represents the canvas XML element.
        /// </summary>
        public const string Canvas = "wpc:wpc";

        /// <summary>
        /// Represents the inline XML element.
        /// </summary>
        public const string Inline = "wp:inline";

        /// <summary>
        /// Represents the anchor XML element.
        /// </summary>
        public const string Anchor = "wp:anchor";

        /// <summary>
        /// Represents the graphic XML element.
        /// </summary>
        public const string Graphic = "a:graphic";

        /// <summary>
        /// Represents the graphic data XML element.
        /// </summary>
        public const string GraphicData = "a:graphicData";

        /// <summary>
        /// Represents the doc properties XML element.
        /// </summary>
        public const string DocProperties = "wp:docPr";

        /// <summary>
        /// Represents the non-visual drawing properties of picture XML element.
        /// </summary>
        public const string PictureNonVisualDrawingProperties = "pic:cNvPr";

        /// <summary>
        /// Represents the shape non-visual drawing non properties XML element.
        /// </summary>
        public const string ShapeNonVisualDrawingProperties = "wps:cNvPr";

        /// <summary>
        /// Represents the group non-visual drawing properties XML element.
        /// </summary>
        public const string GroupNonVisualDrawingProperties = "wpg:cNvPr";

        /// <summary>
        /// Represents the shape picture properties XML element.
        /// </summary>
        public const string ShapePictureProperties = "pic:spPr";

        /// <summary>
        /// Represents the group shape picture properties XML element.
        /// </summary>
        public const string ShapeGroupProperties = "wpg:grpSpPr";

        /// <summary>
        /// Represents the shape properties XML element.
        /// </summary>
        public const string ShapeProperties = "wps:spPr";

        /// <summary>
        /// Represents picture placeholder tag which is used for the illustration display
        /// property equalizing.
        /// </summary>
        public const string PictureDisplay = "picture";

        /// <summary>
        /// Represents shape placeholder tag which is used for the illustration display
        /// property equalizing.
        /// </summary>
        public const string ShapeDisplay = "shape";

        /// <summary>
        /// Represents group placeholder tag which is used for the illustration display
        /// property equalizing.
        /// </summary>
        public const string GroupDisplay = "group";

        /// <summary>
        /// Represents diagram placeholder tag which is used for the illustration display
        /// property equalizing.
        /// </summary>
        public const string DiagramDisplay = "smartart";

        /// <summary>
        /// Placeholder attribute names used when illustration properties are shown as display text.
        /// </summary>
        public const string NameDisplay = "name";

        public const string HyperlinkUriDisplay = "hyperlink";

        public const string HyperlinkTooltipDisplay = "tooltip";

        /// <summary>
        /// Format for an illustration placeholder tag: {0} is the display kind and {1} the name, so
        /// ("picture", "Logo") gives &lt;picture name="Logo"&gt;.
        /// </summary>
        public const string IllustrationPlaceholderTag = "<{0} name=\"{1}\">";

        /// <summary>
        /// Represents the ID XML attribute.
        /// </summary>
        public const string IdAttribute = "id";

        /// <summary>
        /// Represents the name XML attribute.
        /// </summary>
        public const string NameAttribute = "name";

        /// <summary>
        /// Represents the title XML attribute.
        /// </summary>
        public const string TitleAttribute = "title";

        /// <summary>
        /// Represents the description XML attribute.
        /// </summary>
        public const string DescriptionAttribute = "descr";

        /// <summary>
        /// Represents the alt XML attribute.
        /// </summary>
        public const string AltAttribute = "alt";

        /// <summary>
        /// Represents the href XML attribute.
        /// </summary>
        public const string HrefAttribute = "href";

        /// <summary>
        /// Represents the href tooltip XML attribute.
        /// </summary>
        public const string HrefTooltipAttribute = "title";

        /// <summary>
        /// Hyperlink element on an illustration; its tooltip is read from the attribute named just
        /// below.
        /// </summary>
        public const string HyperlinkOnClickName = "a:hlinkClick";
        public const string HyperlinkToolTipAttribute = "tooltip";

        /// <summary>
        /// Keys under which illustration data is stored as metadata so the original document can be
        /// rebuilt after translation.
        /// </summary>
        public const string IllustrationPropertyIdKey = "IllustrationPropertyId";

        public const string IllustrationPropertyFallbackIdKey = "IllustrationPropertyFallbackId";

        public const string IllustrationHyperlinkKey = "IllustrationHyperlinkKey";

        public const string IllustrationPropertyKey = "AlternativeProperty";

        /// <summary>
        /// Combined alternative text built from title and description, e.g. ("Logo", "Blue mark")
        /// gives "Title: Logo - Description: Blue mark".
        /// </summary>
        public const string OldIllustrationAlternativeText = "Title: {0} - Description: {1}";

        public const string ParagraphUnitSourceKey = "ParagraphUnitSourceKey";

        /// <summary>
        /// Markers for the two branches of an alternate content block, the choice and the fallback.
        /// </summary>
        public const string ChoiceContent = "ChoiceContent";

        public const string FallbackContent = "FallbackContent";

        public const string ChoicePropertyIdKey = "ChoicePropertyIdKey";

        /// <summary>
        /// Key that flags an item as already visited so it is not processed twice.
        /// </summary>
        public const string MarkedAsVisitedKey = "MarkedAsVisitedKey";

        /// <summary>
        /// Represents the old picture XML element.
        /// </summary>
        public const string OldPicture = "w:pict";

        /// <summary>
        /// Represents the old shape XML element.
        /// </summary>
        public const string Rectangle = "v:rect";

        /// <summary>
        /// Represents the new shape XML element.
        /// </summary>
        public const string Drawing = "w:drawing";

        /// <summary>
        /// Represents the shape XML element in an outdated Office XML structure.
        /// </summary>
        public const string OldShape = "v:shape";

        /// <summary>
        /// Represents the group XML element in an outdated Office XML structure.
        /// </summary>
        public const string OldGroup = "v:group";

        /// <summary>
        /// Represents the "AlternateContent" XML element name.
        /// </summary>
        public const string AlternateContent = "mc:AlternateContent";

        /// <summary>
        /// Represents the "Choice" XML element name.
        /// </summary>
        public const string AlternateContentChoice = "mc:Choice";

        /// <summary>
        /// Represents the "Fallback" XML element name.
        /// </summary>
        public const string AlternateContentFallback = "mc:Fallback";

        /// <summary>
        /// Represents the illustration content placeholder XML element.
        /// </summary>
        public const string IllustrationContentParagraphCustomTag = "<IllustrationContentParagraph id=\"{0}\"/>";

        /// <summary>
        /// Represents the illustration content placeholder XML element.
        /// </summary>
        public const string IllustrationContentParagraphName = "IllustrationContentParagraph";

        /// <summary>
        /// Keys for the placeholder content, owning paragraph, position and size kept for an
        /// illustration.
        /// </summary>
        public const string IllustrationPlaceholderContentKey = "IllustrationPlaceholderContent";

        public const string IllustrationParagraphKey = "IllustrationParagraph";

        public const string IllustrationVerticalKey = "IllustrationVertical";

        public const string IllustrationHorizontalKey = "IllustrationHorizontal";

        public const string IllustrationHeightKey = "IllustrationHeight";

        public const string IllustrationWidthKey = "IllustrationWidth";

        /// <summary>
        /// Key that flags a picture or diagram nested inside another illustration.
        /// </summary>
        public const string PictureOrDiagramInsideIllustrationKey = "PictureOrDiagramInsideIllustration";

        /// <summary>
        /// Element names that all count as an old-style shape; "v:rect" also has its own constant,
        /// Rectangle, so changing one needs the other.
        /// </summary>
        public static readonly List<string> OldShapeRepresentations = new List<string>
        {
            "v:arc", "v:curve", "v:image", "v:line", "v:oval", "v:polyline", "v:rect", "v:roundrect"
        };
    }
}
