/*
 * Defines the VML signature line element name and the attribute names for the suggested signer's
 * id, name, title and email. It also holds the metadata keys for the signature line paragraph, the
 * property type, the shape id and the signature line id.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal class SignatureLineConstants
    {
        public const string SignatureLine = "o:signatureline";

        /// <summary>
        /// The id attribute has no prefix, while the signer attributes use the o: prefix;
        /// o:suggestedsigner2 serves as the title.
        /// </summary>
        public const string DigitalSignerIdAttribute = "id";
        public const string DigitalSignerNameAttribute = "o:suggestedsigner";
        public const string DigitalSignerTitleAttribute = "o:suggestedsigner2";
        public const string DigitalSignerEmailAttribute = "o:suggestedsigneremail";

        public const string SignatureLineParagraphKey = "SignatureLineParagraph";
        public const string SignatureLinePropertyTypeKey = "SignatureLinePropertyType";
        public const string ShapeIdKey = "ShapeId";
        public const string SignatureLineIdKey = "SignatureLineId";
    }
}
