/*
 * Makes the signature line sub-paragraphs of an illustration, one per field in the fixed order
 * signer name, signer title, e-mail. The factory builds each one, and a field for which it returns
 * null is left out. The list therefore holds zero to three paragraphs. An illustration without
 * signature line data gets an empty list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// The texts of a signature line (its signer, the signer's title, the e-mail address) are
    /// offered for translation as paragraphs of the illustration.
    /// </summary>
    internal class SignatureLinePropertiesToParagraphCreator
    {
        private readonly SignatureLineParagraphFactory _signatureLineParagraphFactory;

        public SignatureLinePropertiesToParagraphCreator(SignatureLineParagraphFactory signatureLineParagraphFactory)
        {
            _signatureLineParagraphFactory = signatureLineParagraphFactory;
        }

        public virtual List<IParagraphUnit> CreateParagraphs(IllustrationData illustration)
        {
            var paragraphUnits = new List<IParagraphUnit>();
            var signatureLine = illustration.SignatureLineData;
            // With no signature line, an empty list is returned so callers can add it with
            // AddRange without checking.
            if (signatureLine == null)
            {
                return paragraphUnits;
            }

            Add(paragraphUnits, signatureLine.Name, signatureLine, SignatureLinePropertyType.Name);
            Add(paragraphUnits, signatureLine.Title, signatureLine, SignatureLinePropertyType.Title);
            Add(paragraphUnits, signatureLine.Email, signatureLine, SignatureLinePropertyType.Email);

            return paragraphUnits;
        }

        private void Add(List<IParagraphUnit> paragraphUnits, string value, SignatureLineProperty signatureLine, SignatureLinePropertyType propertyType)
        {
            // A null result from the factory drops only this field; the other fields are still
            // added.
            var paragraphUnit = _signatureLineParagraphFactory.CreateSignatureLinePropertySubparagraph(value, signatureLine, propertyType);
            if (paragraphUnit != null)
            {
                paragraphUnits.Add(paragraphUnit);
            }
        }
    }
}
