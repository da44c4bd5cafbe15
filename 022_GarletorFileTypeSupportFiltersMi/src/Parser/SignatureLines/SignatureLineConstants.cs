/*
 * Metadata keys and VML element and attribute names for signature lines, in both the older shape
 * form and the newer signatureline form.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
    internal static class SignatureLineConstants
    {
        // metadata keys
        public const string WorksheetRelativePathMetaDataKey = "WorksheetRelativePath";
        public const string ShapeIdMetaDataKey = "ShapeId";
        public const string SigLineIdMetaDataKey = "SignatureLineId";
        
        // old office signature lines
        public const string OldShape = "shape";
        /// <summary>
        /// Same value as WorksheetConstants.LegacyDrawing; Anchor is capitalised, and XML names
        /// match case.
        /// </summary>
        public const string LegacyDrawing = "legacyDrawing";
        public const string Anchor = "Anchor";

        // new office signature lines
        public const string SignatureLine = "signatureline";
        public const string Id = "id";
        public const string AlternativeText = "alt";
        /// <summary>
        /// Together with VisibilityCssAtribute and HiddenStateValue, this can spell a CSS
        /// declaration such as "visibility:hidden" inside the style attribute.
        /// </summary>
        public const string StyleAttribute = "style";
        public const string HiddenStateValue = "hidden";
        public const string VisibilityCssAtribute = "visibility";
        public const string Name = "suggestedsigner";
        public const string Title = "suggestedsigner2";
        public const string Email = "suggestedsigneremail";
        public const string SignatureLineMetaDataKey = "SignatureLineField";
        public const string VmlNamespace = "urn:schemas-microsoft-com:vml";
    }
}
