using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    /// <summary>
    /// Word field types (the first word of a field's instruction text, upper case) grouped by how
    /// the filter treats their instruction text and their result.
    /// </summary>
    internal static class FieldConstants
    {
        /// <summary>
        /// Fields that show a document property; their instruction text is updated with the
        /// translated property.
        /// </summary>
        public static readonly string[] DocumentPropertiesFields =
        {
            "AUTHOR", "COMMENTS", "DOCPROPERTY", "INFO", "KEYWORDS", "SUBJECT", "TITLE", "LASTSAVEDBY", "TEMPLATE", "FILENAME"
        };

        /// <summary>
        /// Fields whose result Word computes again, so it is not extracted for translation.
        /// </summary>
        public static readonly string[] FieldsWithNonExtractableContent =
        {
            "PAGE", "NUMPAGES", "SECTIONPAGES", "SECTION", "SEQ", "DATE", "TIME", "CREATEDATE", "SAVEDATE", "PRINTDATE",
            "EDITTIME", "FILESIZE", "NUMWORDS", "NUMCHARS", "REVNUM", "AUTONUM", "AUTONUMLGL", "AUTONUMOUT", "LISTNUM",
            "PAGEREF", "NOTEREF", "BARCODE", "=", "SYMBOL", "EQ"
        };

        /// <summary>
        /// Fields whose displayed text is part of their instruction text.
        /// </summary>
        public static readonly string[] FieldsWithPlaceholderValueTextTakenFromInstructionText = { "MACROBUTTON", "GOTOBUTTON" };

        /// <summary>
        /// Fields that show information about the user; their result text is extracted.
        /// </summary>
        public static readonly string[] FieldsWithTextExtractedFromTextEntity = { "USERADDRESS", "USERINITIALS", "USERNAME" };

        /// <summary>
        /// Fields with a translatable argument, and the switches whose argument is translatable
        /// too.
        /// </summary>
        public static readonly Dictionary<string, string[]> FieldsWithTranslatableArgumentAndSwitches =
            new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
            {
                { "FILLIN", new[] { "\\d" } },
                { "ASK", new[] { "\\d" } },
                { "INDEX", new[] { "\\e", "\\g", "\\h", "\\l", "\\p" } },
                { "XE", new[] { "\\t" } },
                { "TC", new string[0] },
                { "USERADDRESS", new string[0] },
                { "USERINITIALS", new string[0] },
                { "USERNAME", new string[0] }
            };

        /// <summary>
        /// Fields shown as a placeholder whose instruction text has translatable parts, and the
        /// switches that hold them.
        /// </summary>
        public static readonly Dictionary<string, string[]> PlaceholderAndTranslatableInstrTextFieldTypes =
            new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
            {
                { "FILLIN", new[] { "\\d" } },
                { "ASK", new[] { "\\d" } },
                { "XE", new[] { "\\t" } },
                { "TC", new string[0] }
            };

        /// <summary>
        /// Simple fields whose result is extracted together with the field.
        /// </summary>
        public static readonly string[] PlaceholderWithContentExtracted =
        {
            "HYPERLINK", "REF", "USERADDRESS", "USERINITIALS", "USERNAME", "MACROBUTTON", "GOTOBUTTON"
        };
    }
}
