/*
 * Rebuilds the text of an Excel header or footer (a marginal) from translated paragraph units.
 * BuildMarginal fills the Left, Center and Right sections in turn. Each comes from the unit whose
 * section metadata matches, built by the markup visitor from that unit's active paragraph. A
 * section that comes out empty falls back to the matching part of the original entity value, found
 * with a regular expression. The three sections are joined by Marginal.GetRawContentWithSections
 * and converted backward. A section longer than 255 characters produces a warning but is written
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals
{
    internal class MarginalTextBuilder
    {
        /// <summary>
        /// This is a per-section limit; it is checked after building, and the text is never
        /// truncated.
        /// </summary>
        private const ushort MaxMarginalSectionLengthInMsExcel = 255;

        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly MarginalsMarkupDataVisitor    _marginalsMarkupDataVisitor;
        private readonly Func<MessageReporterService>  _messageReporterFactory;
        private readonly XlsxTextConversionService     _xlsxTextConversionService;

        public MarginalTextBuilder(ActiveContentParagraphService activeContentParagraphService, MarginalsMarkupDataVisitor marginalsMarkupDataVisitor, Func<MessageReporterService> messageReporterFactory,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _activeContentParagraphService = activeContentParagraphService;
            _marginalsMarkupDataVisitor     = marginalsMarkupDataVisitor;
            _messageReporterFactory          = messageReporterFactory;
            _xlsxTextConversionService       = xlsxTextConversionService;
        }

        /// <summary>
        /// entityValue is the original raw marginal text and is used only to fill sections with no
        /// translated content.
        /// </summary>
        public string BuildMarginal(List<IParagraphUnit> marginalParagraphUnits, string entityValue)
        {
            string leftText   = ExtractSectionContent(marginalParagraphUnits, "Left", entityValue);
            string centerText = ExtractSectionContent(marginalParagraphUnits, "Center", entityValue);
            string rightText  = ExtractSectionContent(marginalParagraphUnits, "Right", entityValue);

            string sectionedText = Marginal.GetRawContentWithSections(leftText, centerText, rightText);

            // Backward conversion runs once on the joined text rather than on each section.
            return _xlsxTextConversionService.ConvertBackward(sectionedText);
        }

        private string ExtractSectionContent(IEnumerable<IParagraphUnit> marginalParagraphUnits, string marginalSectionType, string entityValue)
        {
            string              resultContent      = string.Empty;
            // Only the first unit with a matching section name is used; later units for the same
            // section are ignored.
            IParagraphUnit      sectionParagraphUnit     = marginalParagraphUnits.FirstOrDefault(pu => pu.GetDefaultContextMetadata(MarginalsConstants.MarginalParagraphUnitSectionMetaKey) == marginalSectionType);

            if (sectionParagraphUnit != null)
            {
                IParagraph sectionParagraph = _activeContentParagraphService.GetActiveParagraph(sectionParagraphUnit);
                resultContent = _marginalsMarkupDataVisitor.BuildMarginalContent(sectionParagraph);
                // The length is measured on the built section before backward conversion.
                CheckSectionLength(resultContent, sectionParagraph);
            }

            // The fallback also covers a section whose unit exists but builds to an empty string.
            if (string.IsNullOrEmpty(resultContent) && !string.IsNullOrEmpty(entityValue))
            {
                var pattern = string.Empty;

                switch (marginalSectionType)
                {
                    case "Left":
                        // The lazy group stops at the next section code or at the end of the
                        // string, so "&amp;LA&amp;CB" gives "A" for Left and "B" for Center.
                        pattern = "&amp;L(.*?)(?:&amp;C|&amp;R|$)";
                        break;
                    case "Center":
                        pattern = "&amp;C(.*?)(?:&amp;L|&amp;R|$)";
                        break;
                    case "Right":
                        pattern = "&amp;R(.*?)(?:&amp;L|&amp;C|$)";
                        break;
                }

                if (!string.IsNullOrEmpty(pattern))
                {
                    var match = Regex.Match(entityValue, pattern);
                    if (match.Success)
                    {
                        // The captured text keeps "&amp;" escaping, which is turned back into a
                        // plain ampersand.
                        resultContent = match.Groups[1].Value.Replace("&amp;", "&");
                    }
                }
            }

            return resultContent;
        }

        private void CheckSectionLength(string section, IParagraph sectionParagraph)
        {
            if (section.Length > MaxMarginalSectionLengthInMsExcel)
            {
                IEnumerable<ISegmentPair> segmentPairs = sectionParagraph.Parent.SegmentPairs;

                string message;
                // With one segment pair the warning names that segment, with several it names the
                // first and last, and with none it carries only the limit.
                if (segmentPairs.Count() == 1)
                {
                    string firstParagraphSegmentId = segmentPairs.First().Properties.Id.Id;
                    message = string.Format(ExcelStringResources.WarningMarginalTextTooLongInSegment, MaxMarginalSectionLengthInMsExcel, firstParagraphSegmentId);
                }
                else if (segmentPairs.Count() > 1)
                {
                    string firstParagraphSegmentId = segmentPairs.First().Properties.Id.Id;
                    string lastParagraphSegmentId  = segmentPairs.Last().Properties.Id.Id;
                    message = string.Format(ExcelStringResources.WarningMarginalTextTooLongInSegments, MaxMarginalSectionLengthInMsExcel, firstParagraphSegmentId, lastParagraphSegmentId);
                }
                else
                {
                    message = string.Format(ExcelStringResources.WarningMarginalTextTooLong, MaxMarginalSectionLengthInMsExcel);
                }

                ReportWarning(sectionParagraph, message);
            }
        }
        
        /// <summary>
        /// Protected and virtual, so a derived class can change how the warning is reported; the
        /// message is tied to the span from the paragraph's first item to its last.
        /// </summary>
        protected virtual void ReportWarning(IParagraph sectionParagraph, string message)
        {
            // A reporter is obtained from the factory for each warning rather than being kept in a
            // field.
            _messageReporterFactory()
                .ReportMessage("SpreadsheetML v. 1", ErrorLevel.Warning, message, sectionParagraph.FirstOrDefault(), sectionParagraph.LastOrDefault());
        }
    }
}
