/*
 * Builds and outputs paragraph units for the hyperlink attached to a drawing illustration; the
 * group and non-text-box illustration processors call it. Unlike the cell-level processor, it
 * creates each unit itself and tags it with a HyperlinkParagraphUnitType value of Uri,
 * EmailAddress, EmailSubject or Tooltip. OutputParagraphUnit then adds the illustration's id and
 * file name before handing the unit to the service. URI dispatch works the same way as for cells:
 * the illustration is stored in _illustration and the URI's AcceptVisitor calls back into the
 * Visit methods.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class IllustrationHyperlinksProcessor : IHyperlinkUriVisitor
    {
        private readonly IllustrationHyperlinkParagraphUnitService _hyperlinkParagraphUnitService;
        /// <summary>
        /// Holds the illustration only for the length of one AcceptVisitor dispatch, because the
        /// visitor methods have no other way to reach it.
        /// </summary>
        private Illustration _illustration;

        public IllustrationHyperlinksProcessor(IllustrationHyperlinkParagraphUnitService hyperlinkParagraphUnitService)
        {
            _hyperlinkParagraphUnitService = hyperlinkParagraphUnitService;
        }

        /// <summary>
        /// The shown callers apply the hidden-content check before calling, so no such check is
        /// repeated here.
        /// </summary>
        public void Process(Illustration illustration)
        {
            // Returning when there is no hyperlink also protects ProcessHyperlinkTooltip, which
            // dereferences Hyperlink without its own null check.
            if (illustration.Hyperlink == null) 
            { 
                return; 
            }

            ProcessHyperlink(illustration);
            ProcessHyperlinkTooltip(illustration);
        }

        private void ProcessHyperlink(Illustration illustration)
        {
            var hyperlink = illustration.Hyperlink;
            // The same three filters as for cell hyperlinks apply here: a relationship must exist,
            // be in External mode and have a non-empty escaped target. There is no colour-marked
            // cell check.
            if (hyperlink.Relationship == null)
            {
                return;
            }
            if (hyperlink.Relationship.TargetMode != "External")
            {
                return;
            }
            if (string.IsNullOrEmpty(hyperlink.Relationship.TargetWithUrlEscapes))
            {
                return;
            }

            _illustration = illustration;
            hyperlink.Uri.AcceptVisitor(this);
        }

        private void ProcessHyperlinkTooltip(Illustration illustration)
        {
            if (!string.IsNullOrEmpty(illustration.Hyperlink.Tooltip))
            {
                var pu = _hyperlinkParagraphUnitService.CreateParagraphUnitForTooltip(illustration.Hyperlink);
                pu.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "Tooltip");
                OutputParagraphUnit(illustration, pu);
            }
        }

        private void OutputEmailHyperlinkParagraphUnits(Illustration illustration, EmailUri emailUri)
        {
            var emailAddressPu = _hyperlinkParagraphUnitService.CreateParagraphUnitForEmailAddress(emailUri.EmailAddress);
            emailAddressPu.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "EmailAddress");
            OutputParagraphUnit(illustration, emailAddressPu);

            // For example, an email link with only an address yields one EmailAddress unit, and
            // adding a subject yields a second EmailSubject unit.
            if (!string.IsNullOrEmpty(emailUri.Subject))
            {
                var subjectPu = _hyperlinkParagraphUnitService.CreateParagraphUnitForEmailSubject(emailUri.Subject);
                subjectPu.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "EmailSubject");
                OutputParagraphUnit(illustration, subjectPu);
            }
        }

        #region IHyperlinkUriVisitor implementation
        public void VisitExternalUri(ExternalUri externalUri)
        {
            var pu = _hyperlinkParagraphUnitService.CreateParagraphUnitForUri(_illustration.Hyperlink);
            pu.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "Uri");
            OutputParagraphUnit(_illustration, pu);
        }

        public void VisitEmailUri(EmailUri emailUri)
        {
            OutputEmailHyperlinkParagraphUnits(_illustration, emailUri);
        }
        #endregion

        /// <summary>
        /// Every unit passes through here, so the id and file-name keys are added after the type
        /// tag and before output. Bypassing this method would leave a unit without the keys that
        /// tie it to its illustration.
        /// </summary>
        private void OutputParagraphUnit(Illustration illustration, IParagraphUnit paragraphUnit)
        {
            SetCommonHyperlinkMetadata(illustration, paragraphUnit);
            _hyperlinkParagraphUnitService.OutputParagraphUnit(paragraphUnit);
        }

        private void SetCommonHyperlinkMetadata(Illustration illustration, IParagraphUnit paragraphUnit)
        {
            paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.HyperlinkIllustrationIdMetaKey, illustration.Id);
            paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey, illustration.FileName);
        }
    }
}
