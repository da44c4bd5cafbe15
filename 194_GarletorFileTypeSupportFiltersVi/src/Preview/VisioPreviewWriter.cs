/*
 * Extends the Visio writer so that, while each paragraph unit is written, it records the page of
 * every segment and a list of distinct page ids in first-seen order. At file completion it hands
 * the diagram and these collections to the HTML converter, then disposes the diagram.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview
{
    internal class VisioPreviewWriter : VisioWriter
    {
        /// <summary>
        /// Keys are extracted segment ids. Values are the page id, or an empty string when the unit
        /// has no page metadata.
        /// </summary>
        public readonly Dictionary<string, string> segmentIdToPageNumberMapping;
        public readonly List<string> pageIdsList;

        private readonly ISegmentIdExtractor _segmentIdExtractor;

        public VisioPreviewWriter(IComponentContext componentContext, ISegmentIdExtractor segmentIdExtractor)
            : base(componentContext)
        {
            segmentIdToPageNumberMapping = new Dictionary<string, string>();
            pageIdsList = new List<string>();
            _segmentIdExtractor = segmentIdExtractor;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var paragraphUnitGroupContextInfo = paragraphUnit.DefaultContext();
            // Stays empty when neither PageId nor PageIdForName is present. PageId wins when both
            // exist.
            var sheetName = string.Empty;

            if (paragraphUnitGroupContextInfo.MetaDataContainsKey("PageId"))
            {
                sheetName = paragraphUnitGroupContextInfo.GetMetaData("PageId");
            }
            else if (paragraphUnitGroupContextInfo.MetaDataContainsKey("PageIdForName"))
            {
                sheetName = paragraphUnitGroupContextInfo.GetMetaData("PageIdForName");
            }

            // Empty names are never listed, and each page appears once, at the position where it
            // was first seen.
            if (!pageIdsList.Contains(sheetName) && !string.IsNullOrEmpty(sheetName))
            {
                pageIdsList.Add(sheetName);
            }

            var paragraph = _outputFileProperties.ContentRestriction == ContentRestriction.SourceOnly
                ? paragraphUnit.Source
                : paragraphUnit.Target;

            var segments = paragraph.AllSubItems
                .Where(x => x is ISegment)
                .ToList();

            // Units without segments return before base processing, so the base writer never
            // receives them.
            if (segments.Count == 0)
            {
                return;
            }

            foreach (var segmentAsAbstractMarkup in segments)
            {
                // Runs before base processing. With the BCM extractor this strips the marker text
                // from the segments, so the base writer outputs the cleaned text.
                var segmentId = _segmentIdExtractor.ExtractSegmentId(paragraphUnit.Properties.ParagraphUnitId.Id,
                    (ISegment)segmentAsAbstractMarkup);
                // Dictionary.Add throws on a duplicate segment id or on a null id returned by the
                // extractor.
                segmentIdToPageNumberMapping.Add(segmentId, sheetName);
            }

            base.ProcessParagraphUnit(paragraphUnit);
        }

        public override void FileComplete()
        {
            // The finally block disposes the diagram even when conversion throws.
            try
            {
                Html.VisioToHtmlConverter.Convert(_diagramDocument, _outputFileProperties.OutputFilePath,
                    segmentIdToPageNumberMapping, pageIdsList);
            }
            finally
            {
                DisposeDiagramDocument();
            }
        }
    }
}
