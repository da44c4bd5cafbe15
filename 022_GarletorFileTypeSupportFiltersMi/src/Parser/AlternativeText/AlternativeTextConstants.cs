/*
 * Metadata keys for alternative text; AltTextTypeMetaKey takes either the Title or the Description
 * value, and SheetName records the sheet.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.AlternativeText
{
    internal static class AlternativeTextConstants
    {
        public const string AltTextTypeMetaKey = "AltTextType";
        public const string AltTextTitleTypeMetaValue = "Title";
        public const string AltTextDescriptionTypeMetaValue = "Description";

        public const string AltTextDescriptionSheetMetaKey = "SheetName";
    }
}
