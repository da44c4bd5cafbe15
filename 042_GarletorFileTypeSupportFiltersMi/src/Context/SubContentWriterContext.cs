/*
 * Stores embedded content streams as byte arrays keyed by relative path, pairing the n-th stored
 * stream with the n-th path of the list passed in.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class SubContentWriterContext
    {
        private readonly IDictionary<string, byte[]> _subContents;
        private int _subContentPathIndex;

        public SubContentWriterContext()
        {
            _subContents = new Dictionary<string, byte[]>();
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual void StoreEmbeddedContentStream(IList<string> embeddedFileRelativePaths, Stream subContentStream)
        {
            // The index only grows, so calls beyond the list length store nothing; with two paths,
            // the third stream is dropped.
            if (_subContentPathIndex < embeddedFileRelativePaths.Count)
            {
                var subContentPath = embeddedFileRelativePaths[_subContentPathIndex];

                // The indexer replaces any earlier entry stored under the same path.
                _subContents[subContentPath] = subContentStream.ToBytes();

                _subContentPathIndex++;
            }
        }

        public bool HasSubContent()
        {
            return _subContents.Any();
        }

        public IEnumerable<KeyValuePair<string, byte[]>> SubContents()
        {
            return _subContents;
        }
    }




}
