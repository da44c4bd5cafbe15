/*
 * Collects the translated parts of hyperlinks from paragraph units into the shared
 * HyperlinksContext. Handle ignores units that carry no hyperlink reference metadata, then picks a
 * handler from the unit's hyperlink type metadata. The Uri and email-address handlers always
 * create and store a new Hyperlink for the sheet path and reference. The tooltip handler reuses a
 * stored hyperlink with the same sheet and reference, or creates one. The email-subject handler
 * only changes an existing hyperlink whose Uri is an EmailUri, so it has an effect only if the
 * address unit for that reference was handled earlier.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks
{
    internal class HyperlinkParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly HyperlinksContext _hyperlinksContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public HyperlinkParagraphUnitRoute(HyperlinksContext hyperlinksContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _hyperlinksContext = hyperlinksContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        /// <summary>
        /// Every paragraph unit is accepted here; Handle does the filtering through metadata.
        /// </summary>
        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            var hyperlinkReference = paragraphUnit.GetDefaultContextMetadata(HyperlinksConstants.HyperlinkReferenceMetaKey);

            // Units with a missing or empty hyperlink reference are not hyperlink parts and are
            // left untouched.
            if (string.IsNullOrEmpty(hyperlinkReference))
            {
                return;
            }

            var sheetRelativePath = paragraphUnit.GetDefaultContextMetadata(HyperlinksConstants.HyperlinkSheetRelativePathMetaKey);
            var paragraphUnitTypeName = paragraphUnit.GetDefaultContextMetadata("HyperlinkParagraphUnitType");

            // A missing type name, or any value other than the four cases, falls through and
            // stores nothing.
            switch (paragraphUnitTypeName)
            {
                case "Uri":
                {
                    HandleUriParagraphUnit(paragraphUnit, sheetRelativePath, hyperlinkReference);
                    break;
                }
                case "EmailAddress":
                {
                    HandleEmailAddressParagraphUnit(paragraphUnit, sheetRelativePath, hyperlinkReference);
                    break;
                }
                case "EmailSubject":
                {
                    HandleEmailSubjectParagraphUnit(paragraphUnit, sheetRelativePath, hyperlinkReference);
                    break;
                }
                case "Tooltip":
                {
                    HandleTooltipParagraphUnit(paragraphUnit, sheetRelativePath, hyperlinkReference);
                    break;
                }
            }
        }

        private void HandleUriParagraphUnit(IParagraphUnit paragraphUnit, string sheetRelativePath, string hyperlinkReference)
        {
            // A new Hyperlink is always added, even when one already exists for the same sheet and
            // reference.
            var newHyperlink = StoreNewHyperlink(sheetRelativePath, hyperlinkReference);
            newHyperlink.Uri = new ExternalUri(_paragraphUnitTextExtractor
                .ExtractUriEscapedTextFromActiveParagraph(paragraphUnit));
        }

        private void HandleTooltipParagraphUnit(IParagraphUnit paragraphUnit, string sheetRelativePath, string hyperlinkReference)
        {
            // Reusing the stored hyperlink lets the tooltip land on the same object as a Uri or
            // email address handled earlier for this reference.
            var linkToWriteTo = GetHyperlink(sheetRelativePath, hyperlinkReference) ?? StoreNewHyperlink(sheetRelativePath, hyperlinkReference);
            linkToWriteTo.Tooltip = _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit);
        }

        private void HandleEmailAddressParagraphUnit(IParagraphUnit paragraphUnit, string sheetRelativePath, string hyperlinkReference)
        {
            var newHyperlink = StoreNewHyperlink(sheetRelativePath, hyperlinkReference);
            newHyperlink.Uri = new EmailUri(_paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit));
        }

        private void HandleEmailSubjectParagraphUnit(IParagraphUnit paragraphUnit, string sheetRelativePath, string hyperlinkReference)
        {
            // If no hyperlink is stored yet, or its Uri is not an EmailUri, the subject text is
            // dropped without a warning.
            var linkToWriteTo = GetHyperlink(sheetRelativePath, hyperlinkReference);
            if (linkToWriteTo != null)
            {
                if (linkToWriteTo.Uri is EmailUri emailUri)
                {
                    // After URI escaping, every remaining ampersand is replaced, so "A & B" is
                    // stored with "%26" in place of "&".
                    emailUri.Subject = _paragraphUnitTextExtractor
                        .ExtractUriEscapedTextFromActiveParagraph(paragraphUnit)
                        .Replace("&", "%26");
                }
            }
        }

        private Hyperlink GetHyperlink(string sheetRelativePath, string hyperlinkReference)
        {
            // The string reference is parsed first because the context compares references with
            // Equals on the parsed form.
            var reference = Hyperlink.ParseReference(hyperlinkReference);
            return _hyperlinksContext.GetHyperlink(sheetRelativePath, reference);
        }

        private Hyperlink StoreNewHyperlink(string sheetRelativePath, string hyperlinkReference)
        {
            // The sheet path is set on the new hyperlink so that later lookups for the same
            // worksheet find it.
            Hyperlink hyperlink = new Hyperlink { SheetRelativePath = sheetRelativePath };
            hyperlink.SetReference(hyperlinkReference);
            _hyperlinksContext.Add(hyperlink);
            return hyperlink;
        }
    }
}
