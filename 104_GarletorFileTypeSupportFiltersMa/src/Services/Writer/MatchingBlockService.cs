/*
 * Maps a paragraph unit back to a leaf block of the document held in WriterContext.
 * GetMatchingBlock reads the unit's BlockIndex metadata and looks it up in a flat list of leaf
 * blocks. GetLeafBlocks builds that list by walking the containers depth-first, and keeps it until
 * WriterContext.Document is replaced.
 */
using System.Collections.Generic;
using System.Globalization;
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
    /// <summary>
    /// Finds the block of the original document a paragraph unit came from by its "BlockIndex": the leaf blocks of
    /// the document read again are numbered in document order, as the parser numbered them.
    /// </summary>
    internal class MatchingBlockService : IMatchingBlockService
    {
        private readonly WriterContext _writerContext;
        /// <summary>
        /// The document the cached list was built from; it is compared by reference, so assigning a
        /// new document rebuilds the list.
        /// </summary>
        private MarkdownDocument _indexedDocument;
        private List<LeafBlock> _leafBlocks;

        public MatchingBlockService(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        public LeafBlock GetMatchingBlock(IParagraphUnit paragraphUnit)
        {
            if (!paragraphUnit.DefaultContextContainsMetadata("BlockIndex"))
            {
                return null;
            }

            // int.Parse throws on metadata that is not an integer; the invariant culture keeps the
            // parse independent of the machine's locale.
            var blockIndex = int.Parse(paragraphUnit.GetDefaultContextMetadata("BlockIndex"), CultureInfo.InvariantCulture);
            var leafBlocks = GetLeafBlocks();
            // An index outside the list, for example 7 with five leaf blocks, returns null, just
            // as missing metadata does.
            return blockIndex >= 0 && blockIndex < leafBlocks.Count ? leafBlocks[blockIndex] : null;
        }

        private List<LeafBlock> GetLeafBlocks()
        {
            if (!ReferenceEquals(_indexedDocument, _writerContext.Document))
            {
                _indexedDocument = _writerContext.Document;
                _leafBlocks = new List<LeafBlock>();
                // A null document gives an empty list, so every lookup returns null until a
                // document is set.
                if (_indexedDocument != null)
                {
                    AddLeafBlocks(_indexedDocument, _leafBlocks);
                }
            }

            return _leafBlocks;
        }

        private static void AddLeafBlocks(ContainerBlock container, List<LeafBlock> leafBlocks)
        {
            // Depth-first in child order: a quote holding paragraphs A and B, followed by
            // paragraph C, numbers A, B and C as 0, 1 and 2.
            foreach (var block in container)
            {
                if (block is LeafBlock leafBlock)
                {
                    leafBlocks.Add(leafBlock);
                }
                else if (block is ContainerBlock childContainer)
                {
                    AddLeafBlocks(childContainer, leafBlocks);
                }
            }
        }
    }
}
