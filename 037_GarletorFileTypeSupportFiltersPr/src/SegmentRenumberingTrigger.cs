using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Marks the files a file type extracts as having segments to be numbered again in order (by
    /// <see cref="SegmentRenumberingBilingualProcessor"/>), because their own numbering is not.
    /// </summary>
    public class SegmentRenumberingTrigger : AbstractBilingualContentProcessor
    {
        public override void SetFileProperties(IFileProperties fileInfo)
        {
            fileInfo.FileConversionProperties?.SetMetaData(SegmentRenumberingBilingualProcessor.RenumberSegmentsKey, bool.TrueString);
            base.SetFileProperties(fileInfo);
        }
    }
}
