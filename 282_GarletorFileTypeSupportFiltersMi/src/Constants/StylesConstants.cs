using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    /// <summary>
    /// Contains Markup constants for the styles.
    /// </summary>
    internal static class StylesConstants
    {
        /// <summary>
        /// Represents the Language XML attribute.
        /// </summary>
        public const string Language = "w:lang";

        /// <summary>
        /// Represents the East Asian Language XML attribute.
        /// </summary>
        public const string EastAsian = "w:eastAsia";

        /// <summary>
        /// Represents the Bidi XML attribute.
        /// </summary>
        public const string Bidi = "w:bidi";

        /// <summary>
        /// Represents the style XML attribute.
        /// </summary>
        public const string StyleIdAttributeName = "w:styleId";

        /// <summary>
        /// Represents the style type XML attribute name.
        /// </summary>
        public const string TypeAttributeName = "w:type";

        /// <summary>
        /// Represents the default style XML attribute name.
        /// </summary>
        public const string DefaultAttributeName = "w:default";

        /// <summary>
        /// Element that holds the document's default run properties.
        /// </summary>
        public const string RunPropertiesDefault = "w:rPrDefault";

        /// <summary>
        /// Represents the language codes of East Asian languages.
        /// </summary>
        public static readonly IList<string> EastAsianLanguages = new List<string>
        {
            // Japanese
            "ja",
            // Korean
            "ko",
            // Chinese
            "zh"
        };
    }
}
