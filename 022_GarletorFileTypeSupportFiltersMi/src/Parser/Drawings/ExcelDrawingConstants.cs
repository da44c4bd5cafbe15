/*
 * Holds the markup local names, attribute names and metadata keys that the drawing routes compare
 * against while walking a worksheet drawing part. Keeping them in one place means every route's
 * CanHandle test and every metadata entry uses the same spelling. None of the values carries a
 * namespace prefix, and routes match them through LocalNameIs, which compares the local part of an
 * element's name. The class only holds constants and one read-only list, so it keeps no
 * per-document state.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal static class ExcelDrawingConstants
    {
        public const string CompatExtTag = "compatExt";
        public const string LegagyShapeIdAttribute = "spid";

        public const string DrawingTag = "drawing";
        public const string WorksheetDrawingTag = "wsDr";
        public const string StartingAnchorPointTag = "from";
        public const string EndingAnchorPointTag = "to";

        public const string ConnectionShapeTag = "cxnSp";
        public const string PictureTag = "pic";

        public const string ShapePropertiesTag = "spPr";
        public const string ShapeNonVisualPropertiesTag = "nvSpPr";
        public const string PictureNonVisualPropertiesTag = "nvPicPr";
        public const string ConnectionShapeNonVisualPropertiesTag = "nvCxnSpPr";
        public const string NonVisualShapeDrawingPropertiesTag = "cNvSpPr";

        public const string TextBoxAttribute = "txBox";

        public const string GroupPropertiesTag = "grpSpPr";
        public const string GroupNonVisualPropertiesTag = "nvGrpSpPr";
        public const string GroupTag = "grpSp";

        public const string DrawingNonVisualPropertiesTag = "cNvPr";
        public const string DrawingPropertiesIdAttribute = "id";
        public const string DrawingPropertiesAltTitleAttribute = "title";
        public const string DrawingPropertiesAltDescriptionAttribute = "descr";
        public const string DrawingPropertiesHiddenAttribute = "hidden";

        public const string DrawingHyperlinkTag = "hlinkClick";

        public const string GraphicFrameTag = "graphicFrame";
        public const string GraphicFrameNonVisualPropertiesTag = "nvGraphicFramePr";

        public const string ColumnTag = "col";
        public const string RowTag = "row";
        public const string ShapeIdAttribute = "shapeId";

        public const string FormControlTag = "control";
        public const string FormControlPropertiesTag = "controlPr";

        public const string FormControlAlternativeTextAttribute = "altText";

        public const string HorizontalFlipAttribute = "flipH";

        /// <summary>
        /// The four meta keys below name metadata entries rather than markup, so they never appear
        /// in the parsed XML itself. ParagraphPropertiesMetaKey ends in an underscore, while the
        /// other three do not.
        /// </summary>
        public const string IllustrationFileNameMetaKey = "DrawingFileName";
        public const string ParagraphPropertiesMetaKey = "ParagraphProperties_";
        public const string IllustrationIdMetaKey = "DrawingId";
        public const string HyperlinkIllustrationIdMetaKey = "HyperlinkDrawingId";

        /// <summary>
        /// The five anchor element names as one collection. Static readonly fixes the reference,
        /// and the IReadOnlyCollection type keeps callers from seeing an Add method, although the
        /// object behind it is a List.
        /// </summary>
        public static readonly IReadOnlyCollection<string> AnchorEntityNames = new List<string>
        {
            "oneCellAnchor",
            "twoCellAnchor",
            "absoluteAnchor",
            "relSizeAnchor",
            "absSizeAnchor"
        };
    }
}
