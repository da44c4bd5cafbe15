/*
 * Checks every segment pair of each paragraph unit. As soon as a pair's translation origin
 * metadata marks it as part of a merged paragraph, it stops processing by throwing an
 * AutomaticTaskException that names the file path given to the constructor.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.MelsaRia
{
    public class IdentifyMergedSegmentsProcessor : AbstractBilingualContentProcessor
    {
        private readonly string _executingFileLocalFilePath;

        public IdentifyMergedSegmentsProcessor(string executingFileLocalFilePath)
        {
            _executingFileLocalFilePath = executingFileLocalFilePath;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
            {
                // Extract the translation origin data from the segment pair.
                var tuFrameworkData = segmentPair.Properties.TranslationOrigin;
                // Pairs with no translation origin, or with no metadata, are skipped.
                var translationOriginMetaData = tuFrameworkData?.MetaData;
                if (translationOriginMetaData != null)
                {
                    // Identify the TranslationOrigin data for a merge paragraph.
                    var mergedParagraphFound = translationOriginMetaData.Any(m => m.Key == "MergeStatus" && m.Value == "MergedParagraph");
                    if (mergedParagraphFound)
                    {
                        // Throwing ends processing on the first merged pair, so no later pairs are
                        // inspected.
                        throw new AutomaticTaskException(string.Format(StringResources.ExportForExternalReviewTask_FileContainsMergedSegmentParagraph, _executingFileLocalFilePath));
                    }
                }
            }
        }
    }
}
