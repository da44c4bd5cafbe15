/*
 * Keeps one hyperlink metadata dictionary between parsing steps. StoreMetadata replaces the stored
 * reference, and GetMetadata returns null until it is first called.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    public class HyperlinkParserContext
    {
        private IDictionary<string, string> _hyperlinkMetadata { get; set; }

        public void StoreMetadata(IDictionary<string, string> metadata)
        {
            _hyperlinkMetadata = metadata;
        }

        public IDictionary<string, string> GetMetadata()
        {
            return _hyperlinkMetadata;
        }
    }
}
