/*
 * Writes translated text into a summary properties XML file. Each group's key names a property
 * element, and the texts of the units in that group are joined with semicolons and set as that
 * element's value. The source is loaded, updated and saved to the target path, and nothing is done
 * when either path is null or empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties
{
    internal class SummaryPropertiesWriterService
    {
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
        private readonly IXmlDocumentService _xmlDocumentService;

        public SummaryPropertiesWriterService(IXmlDocumentService xmlDocumentService, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _xmlDocumentService = xmlDocumentService;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public void WriteSummaryProperties(string sourceSummaryPropertiesPath, string targetSummaryPropertiesPath, IEnumerable<IGrouping<string, IParagraphUnit>> paragraphUnitsGroupedByProperty)
        {
            if (string.IsNullOrEmpty(sourceSummaryPropertiesPath) || string.IsNullOrEmpty(targetSummaryPropertiesPath))
                return;

            var summaryPropsXml = _xmlDocumentService.Load(sourceSummaryPropertiesPath, false);

            UpdateProperties(paragraphUnitsGroupedByProperty, summaryPropsXml);

            _xmlDocumentService.Save(summaryPropsXml, targetSummaryPropertiesPath);
        }

        private void UpdateProperties(IEnumerable<IGrouping<string, IParagraphUnit>> paragraphUnitsGroupedByProperty, XDocument propsXml)
        {
            var sb = new StringBuilder();

            foreach (var paragraphUnitsGroupedByKey in paragraphUnitsGroupedByProperty)
            {
                // One builder is reused across groups, so it is cleared first to keep the previous
                // property's text out.
                sb.Clear();

                var propertyName = paragraphUnitsGroupedByKey.Key;

                foreach (var groupedParagraphUnit in paragraphUnitsGroupedByKey)
                {
                    ExtractTextFromParagraphUnit(groupedParagraphUnit, sb);
                }

                // The first element anywhere in the document with that local name is used,
                // regardless of namespace; if none exists, the joined text is discarded.
                var summaryPropertyNode = propsXml.Descendants().FirstOrDefault(x => x.Name.LocalName == propertyName);
                if (summaryPropertyNode != null)
                {
                    summaryPropertyNode.Value = sb.ToString();
                }
            }
        }

        private void ExtractTextFromParagraphUnit(IParagraphUnit paragraphUnit, StringBuilder propertyValueBuilder)
        {
            var paragraphUnitProcessedText = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit);

            // A semicolon is added only once the builder holds text: units "A" and "B" give "A;B",
            // but if the first unit's text is empty, the second gives just "B".
            string itemSeparator = propertyValueBuilder.Length > 0 ? ";" + paragraphUnitProcessedText : paragraphUnitProcessedText;
            propertyValueBuilder.Append(itemSeparator);
        }

    }
}
