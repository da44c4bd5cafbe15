namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor
{
    /// <summary>
    /// How the review document lays out its table.
    /// </summary>
    public static class LayoutType
    {
        public enum TableType
        {
            /// <summary>
            /// One row a segment: its source and target side by side.
            /// </summary>
            SideBySide,

            /// <summary>
            /// Two rows a segment: its source above its target.
            /// </summary>
            TopDown
        }
    }
}
