/*
 * Outputs paragraph units for a worksheet cell hyperlink: its external target and its tooltip.
 * Process applies the hidden-content setting. ProcessHyperlink then filters the link and, if it
 * passes, stores it in _hyperlink and hands control to the URI's AcceptVisitor. That call comes
 * back into VisitExternalUri or VisitEmailUri, which read the stored link to pick the output call.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class HyperlinksProcessor : IHyperlinkUriVisitor
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly HyperlinkParagraphUnitOutputService _hyperlinkParagraphUnitOutputService;
        private readonly CellContext _cellContext;

        /// <summary>
        /// Set just before each AcceptVisitor call and read by the visitor callbacks. It is never
        /// cleared, so it only has meaning during that dispatch.
        /// </summary>
        private Hyperlink _hyperlink;

        public HyperlinksProcessor(ExcelParserContext excelParserContext,
            HyperlinkParagraphUnitOutputService hyperlinkParagraphUnitOutputService,
            CellContext cellContext)
        {
            _excelParserContext = excelParserContext;
            _hyperlinkParagraphUnitOutputService = hyperlinkParagraphUnitOutputService;
            _cellContext = cellContext;
        }

        public void Process(Hyperlink hyperlink)
        {
            if (hyperlink.IsHidden && !_excelParserContext.Settings.CommonSettings.ProcessHiddenContent)
            {
                return;
            }

            ProcessHyperlink(hyperlink);
            // The tooltip is output even when ProcessHyperlink returned early, because only the
            // hidden check above guards it.
            ProcessHyperlinkTooltip(hyperlink);
        }

        private void ProcessHyperlink(Hyperlink hyperlink)
        {
            // Links anchored on a colour-marked cell produce no URI units, but their tooltip is
            // still output.
            if (_cellContext.IsColorMarkedCell(hyperlink.TopLeftCellReference))
            {
                return;
            }
            if (hyperlink.Relationship == null)
            {
                return;
            }
            // Only relationships whose TargetMode is exactly "External" go on; any other value,
            // including a different letter case, stops here.
            if (hyperlink.Relationship.TargetMode != "External")
            {
                return;
            }
            if (string.IsNullOrEmpty(hyperlink.Relationship.TargetWithUrlEscapes))
            {
                return;
            }

            _hyperlink = hyperlink;
            hyperlink.Uri.AcceptVisitor(this);
        }

        private void ProcessHyperlinkTooltip(Hyperlink hyperlink)
        {
            if(!string.IsNullOrEmpty(hyperlink.Tooltip))
            {
                _hyperlinkParagraphUnitOutputService.OutputParagraphUnitForTooltip(hyperlink);
            }
        }

        /// <summary>
        /// The address unit is always output, and a subject unit follows only for a non-empty
        /// subject. For example, a link with an address and no subject yields one unit.
        /// </summary>
        private void OutputEmailHyperlinkParagraphUnits(Hyperlink hyperlink, EmailUri emailUri)
        {
            _hyperlinkParagraphUnitOutputService.OutputParagraphUnitForEmailAddress(hyperlink, emailUri.EmailAddress);

            if(!string.IsNullOrEmpty(emailUri.Subject))
            {
                _hyperlinkParagraphUnitOutputService.OutputParagraphUnitForEmailSubject(hyperlink, emailUri.Subject);
            }
        }

        #region IHyperlinkUriVisitor implementation
        /// <summary>
        /// The visited URI itself is not used; the output service receives the whole stored
        /// hyperlink.
        /// </summary>
        public void VisitExternalUri(ExternalUri externalUri)
        {
            _hyperlinkParagraphUnitOutputService.OutputParagraphUnitForUri(_hyperlink);
        }

        public void VisitEmailUri(EmailUri emailUri)
        {
            OutputEmailHyperlinkParagraphUnits(_hyperlink, emailUri);
        }
        #endregion
    }
}
