/*
 * Names for the signature line element and its signer attributes, plus keys for signature-line
 * metadata.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    internal static class SignatureLineConstants
    {
        public const string SignatureLine = "o:signatureline";
        public const string DigitalSignerIdAttribute = "id";
        /// <summary>
        /// Signer name, title and email map to suggestedsigner, suggestedsigner2 and
        /// suggestedsigneremail, in that order.
        /// </summary>
        public const string DigitalSignerNameAttribute = "o:suggestedsigner";
        public const string DigitalSignerTitleAttribute = "o:suggestedsigner2";
        public const string DigitalSignerEmailAttribute = "o:suggestedsigneremail";

        public const string SignatureLineParagraphKey = "SignatureLineParagraph";
        public const string SignatureLinePropertyTypeKey = "SignatureLinePropertyType";
        public const string ShapeIdKey = "ShapeId";
        public const string SignatureLineIdKey = "SignatureLineId";
    }
}
