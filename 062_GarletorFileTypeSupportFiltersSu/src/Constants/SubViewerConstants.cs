/*
 * Holds SubViewer extensions, the "[br]" line-break tag, a metadata key, and timestamp patterns,
 * where a pair is two timestamps joined by a comma.
 */
namespace Garletor.FileTypeSupport.Filters.Subtitles.Constants
{
    internal static class SubViewerConstants
    {
        public const string FileExtensionSub = ".sub";
        public const string FileExtensionSbv = ".sbv";
        public const string TimeStampRegex = @"\d+:\d\d:\d\d.\d+";
        public static readonly string TimeStampPairRegex = TimeStampRegex + "," + TimeStampRegex;
        public const string LineBreakTag = "[br]";
        public const string HasBrAsLineSeparatorMetadataKey = "HasBrAsLineSeparator";
    }
}
