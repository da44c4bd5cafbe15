/*
 * Turns a signature line's suggested name, title and email into separate subparagraph units and
 * registers them with the parser processing context. Building each unit is delegated to the
 * signature line properties parser service. This class decides which properties qualify, fixes
 * their order, and marks each unit as a signature line paragraph before adding it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class SignatureLineParagraphsParserProcessorService
    {
        #region Private members

        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly SignatureLinePropertiesParserProcessorService _signatureLinePropertiesParserProcessorService;

        #endregion

        #region Constructors

        public SignatureLineParagraphsParserProcessorService(DocxParserProcessingContext docxParserContext,
            SignatureLinePropertiesParserProcessorService signatureLinePropertiesParserProcessorService)
        {
            _docxParserContext = docxParserContext;
            _signatureLinePropertiesParserProcessorService = signatureLinePropertiesParserProcessorService;
        }

        #endregion

        #region Public methods

        public virtual void CreateSignatureLineParagraphsAndAddToDocxParserContext(SignatureLineProperty signatureLineProperty)
        {
            var signatureLineParagraphs = CreateSignatureLineParagraphs(signatureLineProperty);

            foreach (var paragraph in signatureLineParagraphs)
            {
                AddParagraphToDocxParserContextSubparagraphs(paragraph);
            }
        }

        #endregion

        #region Private methods

        private IEnumerable<IParagraphUnit> CreateSignatureLineParagraphs(
            SignatureLineProperty signatureLineProperty)
        {
            var signatureLineParagraphs = new List<IParagraphUnit>();
            // Null and empty strings are both skipped, so a property with no name, title or email
            // yields no paragraphs and adds nothing to the context.
            var isName = !string.IsNullOrEmpty(signatureLineProperty.Name);
            var isTitle = !string.IsNullOrEmpty(signatureLineProperty.Title);
            var isEmail = !string.IsNullOrEmpty(signatureLineProperty.Email);

            // Units are produced in the fixed order name, title, email; for example, a set name,
            // an empty title and a set email give two units, name first and then email.
            if (isName)
            {
                signatureLineParagraphs.Add(
                    _signatureLinePropertiesParserProcessorService.CreateSignatureLinePropertySubparagraph(
                        signatureLineProperty.Name, signatureLineProperty, Constants.SignatureLinePropertyType.Name));
            }
            if (isTitle)
            {
                signatureLineParagraphs.Add(
                    _signatureLinePropertiesParserProcessorService.CreateSignatureLinePropertySubparagraph(
                        signatureLineProperty.Title, signatureLineProperty, Constants.SignatureLinePropertyType.Title));
            }
            if (isEmail)
            {
                signatureLineParagraphs.Add(
                    _signatureLinePropertiesParserProcessorService.CreateSignatureLinePropertySubparagraph(
                        signatureLineProperty.Email, signatureLineProperty, Constants.SignatureLinePropertyType.Email));
            }

            return signatureLineParagraphs;
        }

        private void AddParagraphToDocxParserContextSubparagraphs(IParagraphUnit paragraph)
        {
            // The flag is stored as the string "True" from bool.TrueString, so readers of this
            // metadata must compare against that text.
            paragraph.SetDefaultContextMetadata("SignatureLineParagraph", bool.TrueString);
            _docxParserContext.AddSubparagraphUnit(paragraph);
        }

        #endregion
    }
}
