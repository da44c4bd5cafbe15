/*
 * Names for hyperlinks on drawings: the hlinkClick element and its attributes, plus metadata keys
 * and values that label which hyperlink part a paragraph unit carries and which drawing file it
 * came from.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class IllustrationHyperlinkConstants
    {
        public const string HyperlinkTag = "hlinkClick";
        public const string ReferenceAttribute = "ref";
        public const string LocationAttribute = "location";
        public const string RelIdAttribute = "id";
        /// <summary>
        /// Same relationship id attribute written with its r prefix, for code that matches prefixed
        /// names.
        /// </summary>
        public const string RelIdWithNamespaceAttribute = "r:id";
        public const string TooltipAttribute = "tooltip";
        public const string HyperlinkParagraphUnitTypeMetaKey = "HyperlinkParagraphUnitType";
        public const string UriParagraphUnitTypeMetaValue = "Uri";
        public const string TooltipParagraphUnitTypeMetaValue = "Tooltip";
        public const string EmailAddressParagraphUnitTypeMetaValue = "EmailAddress";
        public const string EmailSubjectParagraphUnitTypeMetaValue = "EmailSubject";
        public const string HyperlinkDrawingFileNameMetaKey = "DrawingFileName";
    }
}
