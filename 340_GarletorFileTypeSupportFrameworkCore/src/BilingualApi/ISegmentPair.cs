using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A source segment with its target segment.
    /// </summary>
    public interface ISegmentPair
    {
        ISegmentPairProperties Properties { get; set; }

        ISegment Source { get; }

        ISegment Target { get; }
    }
}
