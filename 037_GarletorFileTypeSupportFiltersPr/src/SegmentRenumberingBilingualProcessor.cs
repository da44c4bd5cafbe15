using System;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Numbers the segments of each file marked by <see cref="SegmentRenumberingTrigger"/> 1, 2, 3, … in order.
    /// </summary>
    public class SegmentRenumberingBilingualProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// The file conversion metadata that asks for the segments to be numbered again.
        /// </summary>
        public const string RenumberSegmentsKey = "RenumberSegments";

        private int _nextSegmentNumber;

        /// <summary>
        /// Whether the segments of the current file are numbered again.
        /// </summary>
        public bool Enabled { get; set; }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            Enabled = string.Equals(fileInfo.FileConversionProperties?.GetMetaData(RenumberSegmentsKey), bool.TrueString, StringComparison.OrdinalIgnoreCase);
            _nextSegmentNumber = 1;
            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (Enabled && !paragraphUnit.IsStructure)
            {
                foreach (var segmentPair in paragraphUnit.SegmentPairs)
                {
                    var id = new SegmentId((_nextSegmentNumber++).ToString(CultureInfo.InvariantCulture));
                    segmentPair.Properties.Id = id;
                    if (segmentPair.Source?.Properties != null)
                    {
                        segmentPair.Source.Properties.Id = id;
                    }
                    if (segmentPair.Target?.Properties != null)
                    {
                        segmentPair.Target.Properties.Id = id;
                    }
                }
            }
            base.ProcessParagraphUnit(paragraphUnit);
        }
    }
}
