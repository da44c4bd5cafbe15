/*
 * Holds what a glossary-document parser is reading: the current entry's name and type and the
 * start and end positions of its paragraph. It also keeps lists of collected default text
 * placeholders and of paragraph ids already output.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.GlossaryDocument;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class GlossaryDocumentParserContext
    {
        public string CurrentlyReadName { get; set; }

        public string CurrentlyReadType { get; set; }

        public string CurrentParagraphStartPosition { get; set; }

        public string CurrentParagraphEndPosition { get; set; }

        public List<GlossaryDocumentPart> CollectedDefaultTextPlaceholders { get; private set; }

        public List<string>OutputedParagraphIds { get; private set; }

        public GlossaryDocumentParserContext()
        {
            CollectedDefaultTextPlaceholders = new List<GlossaryDocumentPart>();
            OutputedParagraphIds = new List<string>();
        }

        /// <summary>
        /// Resets only the four per-entry values; both lists keep their contents across calls.
        /// </summary>
        public void ClearCollectedData()
        {
            CurrentlyReadType = null;
            CurrentlyReadName = null;
            CurrentParagraphEndPosition = null;
            CurrentParagraphStartPosition = null;
        }
    }
}
