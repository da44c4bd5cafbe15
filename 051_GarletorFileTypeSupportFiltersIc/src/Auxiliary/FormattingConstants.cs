namespace Garletor.FileTypeSupport.Filters.Icml.Auxiliary
{
    /// <summary>
    /// Holds a few dictionaries for the formatting
    /// </summary>
    internal static class FormattingConstants
    {
        /// <summary>
        /// Metadata key under which a font name is stored for formatting.
        /// </summary>
        public const string FontNameMetadata = "font_name";
        /// <summary>
        /// Font names compared as plain strings; list entries exactly as spelled.
        /// </summary>
        public static string[] RestrictedFonts = new string[] {"Abigail", "AcroterionJF"};
    }
}
