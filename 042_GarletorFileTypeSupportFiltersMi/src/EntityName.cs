/*
 * Constant element names, each written with its namespace prefix, which the Word code compares
 * against entity names as they are read. Nested classes group the names by the kind of markup they
 * belong to.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word
{
    /// <summary>
    /// Qualified names of the WordprocessingML, DrawingML and VML elements the routes look for,
    /// grouped by the part of the document they belong to.
    /// </summary>
    internal static class EntityName
    {
        public const string Hyperlink = "w:hyperlink";
        public const string Inserted = "w:ins";
        public const string SmartTag = "w:smartTag";

        public static class TrackedChange
        {
            public const string MoveTo = "w:moveTo";
        }

        public static class Inline
        {
            /// <summary>
            /// A drawing placed in the line of text, and the element that holds its non-visual
            /// properties such as its name and description.
            /// </summary>
            public const string Raw = "wp:inline";
            public const string DocProperties = "wp:docPr";
        }

        public static class Picture
        {
            /// <summary>
            /// The cNvPr names share one local name. Only the prefix tells a picture, a shape, a
            /// group and a diagram apart, so each needs its own constant.
            /// </summary>
            public const string CNVPr = "pic:cNvPr";
        }

        public static class ShapeRelated
        {
            public const string CNVPr = "wps:cNvPr";
        }

        public static class ShapeGroup
        {
            public const string CNVPr = "wpg:cNvPr";
        }

        public static class DiagramDrawing
        {
            public const string CNVPr = "dgm14:cNvPr";
        }

        public static class DrawingML
        {
            public const string HyperLink = "a:hlinkClick";
            /// <summary>
            /// The transform of a DrawingML shape, with its offset and extent children.
            /// </summary>
            public const string A_Xfrm = "a:xfrm";
            public const string A_Off = "a:off";
            public const string A_Ext = "a:ext";
        }

        public static class Vml
        {
            public const string Group = "v:group";
        }
    }
}
