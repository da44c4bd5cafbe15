using System;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Leaves out a seg-source of the original, with all in it, where the target is not written in
    /// segments: when segmentation is ignored or the unit is no longer segmented.
    /// </summary>
    internal class IgnoreSegSourceElement : ICanConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;
        private readonly GeneralSettings _generalSettings;
        private readonly ProcessingScope _processingScope;

        public IgnoreSegSourceElement(WriterProcessingContext context, GeneralSettings generalSettings, ProcessingScope processingScope)
        {
            _context = context;
            _generalSettings = generalSettings;
            _processingScope = processingScope;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            if (_context.SourceIsSegmented && !_generalSettings.IgnoreSegmentation)
            {
                return false;
            }

            return "seg-source".Equals(message.Name, StringComparison.Ordinal) || _processingScope.PreviousScope("seg-source") != null;
        }

        public void Consume(XmlNodeParsed message)
        {
        }
    }
}
