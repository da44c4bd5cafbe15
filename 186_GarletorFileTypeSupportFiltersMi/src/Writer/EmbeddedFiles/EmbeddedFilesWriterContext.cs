/*
 * Holds embedded-file state shared during writing. It keeps the relative paths appended by
 * EmbeddedFileParagraphUnitRoute, and the content bytes stored against the most recent path, which
 * EmbeddedFilesWriter later reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles
{
    internal class EmbeddedFilesWriterContext
    {
        private readonly IDictionary<string, byte[]> _embeddedContents;
        public List<string> EmbeddedFileRelativePaths { get; private set; }

        public EmbeddedFilesWriterContext()
        {
            _embeddedContents = new Dictionary<string, byte[]>();
            EmbeddedFileRelativePaths = new List<string>();
        }

        public virtual void StoreEmbeddedContentStream(Stream subContentStream)
        {
            // Content is tied to the last recorded path. If no path exists yet, or the last one is
            // empty, the stream is discarded. Storing again for the same path overwrites the
            // earlier bytes.
            var currentRelativePath = EmbeddedFileRelativePaths.LastOrDefault();
            if (!string.IsNullOrEmpty(currentRelativePath))
            {
                _embeddedContents[currentRelativePath] = subContentStream.ToBytes();
            }
        }

        public bool HasEmbeddedContents()
        {
            return _embeddedContents.Any();
        }

        public IEnumerable<KeyValuePair<string, byte[]>> EmbeddedContents()
        {
            return _embeddedContents;
        }
    }
}
