/*
 * Turns each illustration hyperlink into up to three paragraph units by double dispatch. Process
 * first stores the hyperlink in a field. It then lets the hyperlink's Uri call back
 * VisitExternalUri or VisitEmailUri, and finally outputs the tooltip. Every unit passes through
 * Output, which tags it with its kind, the relationship id and the drawing file name. Output reads
 * these from the stored field, so the visit methods only give correct results while Process is
 * running.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks
{
    /// <summary>
    /// Outputs the translatable parts of illustration hyperlinks: the address (or the e-mail
    /// address and subject) and the tooltip, each known to the writer by the hyperlink's
    /// relationship and part.
    /// </summary>
    internal class IllustrationHyperlinkProcessor : IHyperlinkUriVisitor
    {
        private readonly IllustrationHyperlinkParagraphUnitService _hyperlinkParagraphUnitService;
        /// <summary>
        /// The hyperlink being processed. Process sets it first, and the visit methods and Output
        /// read it, so only one hyperlink is handled at a time.
        /// </summary>
        private IllustrationHyperlink _hyperlink;

        public IllustrationHyperlinkProcessor(IllustrationHyperlinkParagraphUnitService hyperlinkParagraphUnitService)
        {
            _hyperlinkParagraphUnitService = hyperlinkParagraphUnitService;
        }

        public void Process(IEnumerable<IllustrationHyperlink> hyperlinks)
        {
            foreach (var hyperlink in hyperlinks)
            {
                Process(hyperlink);
            }
        }

        public void Process(IllustrationHyperlink hyperlink)
        {
            _hyperlink = hyperlink;
            // A hyperlink whose address was already output for this part only brings its tooltip.
            hyperlink.Uri?.AcceptVisitor(this);

            // The tooltip is output even when the hyperlink has no Uri; a null or empty tooltip
            // gives no unit.
            if (!string.IsNullOrEmpty(hyperlink.Tooltip))
            {
                Output(_hyperlinkParagraphUnitService.CreateParagraphUnitForTooltip(hyperlink), "Tooltip");
            }
        }

        public void VisitExternalUri(ExternalUri externalUri)
        {
            // The address unit is built from the stored hyperlink, not from the visited
            // ExternalUri.
            Output(_hyperlinkParagraphUnitService.CreateParagraphUnitForUri(_hyperlink), "Uri");
        }

        public void VisitEmailUri(EmailUri emailUri)
        {
            // An e-mail link always gives an address unit and adds a subject unit only when a
            // subject is present. With a subject and a tooltip, one hyperlink gives three units.
            Output(_hyperlinkParagraphUnitService.CreateParagraphUnitForEmailAddress(emailUri.EmailAddress), "EmailAddress");
            if (!string.IsNullOrEmpty(emailUri.Subject))
            {
                Output(_hyperlinkParagraphUnitService.CreateParagraphUnitForEmailSubject(emailUri.Subject), "EmailSubject");
            }
        }

        private void Output(IParagraphUnit paragraphUnit, string hyperlinkParagraphUnitType)
        {
            paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", hyperlinkParagraphUnitType);
            // A missing relationship or drawing file name is stored as an empty string, so every
            // unit has all three metadata keys.
            paragraphUnit.SetDefaultContextMetadata("HyperlinkRelId", _hyperlink.Relationship?.Id ?? string.Empty);
            paragraphUnit.SetDefaultContextMetadata("DrawingFileName", _hyperlink.DrawingFileName ?? string.Empty);
            _hyperlinkParagraphUnitService.OutputParagraphUnit(paragraphUnit);
        }
    }
}
