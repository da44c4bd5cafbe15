using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor
{
    /// <summary>
    /// Reads the bilingual content that passes through it into a review document (a Word table of its segments, see
    /// <see cref="WordSuperWriter"/>) at the settings' output path, written when the content is complete; the content
    /// goes on unchanged. Structure paragraphs are left out.
    /// </summary>
    public class FileReader : AbstractBilingualContentProcessor
    {
        private readonly GarletorXliffConvertorSettings _settings;
        private IFileProperties _fileProperties;
        private WordSuperWriter _writer;

        public FileReader(GarletorXliffConvertorSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// The number of segments read that have a target.
        /// </summary>
        public int TranslatedSegmentCount { get; private set; }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (!paragraphUnit.IsStructure)
            {
                var writer = _writer ?? (_writer = new WordSuperWriter(_settings, _fileProperties?.FileConversionProperties));
                foreach (var segmentPair in paragraphUnit.SegmentPairs)
                {
                    if (segmentPair.Target != null && segmentPair.Target.Count > 0)
                    {
                        TranslatedSegmentCount++;
                    }
                    writer.WriteSegmentPair(paragraphUnit, segmentPair);
                }
            }
            base.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Writes the review document, an empty table when no segment was read.
        /// </summary>
        public override void Complete()
        {
            var writer = _writer ?? new WordSuperWriter(_settings, _fileProperties?.FileConversionProperties);
            _writer = null;
            writer.Close();
            base.Complete();
        }
    }
}
