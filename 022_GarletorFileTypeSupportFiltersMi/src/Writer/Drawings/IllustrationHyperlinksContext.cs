/*
 * Keeps every illustration hyperlink built while drawings are written and finds one by drawing
 * file name plus relationship id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class IllustrationHyperlinksContext
    {
        private readonly List<IllustrationHyperlink> _hyperlinks;

        public IllustrationHyperlinksContext()
        {
            _hyperlinks = new List<IllustrationHyperlink>();
        }

        public void Add(IllustrationHyperlink hyperlink)
        {
            _hyperlinks.Add(hyperlink);
        }

        public IllustrationHyperlink GetHyperlink(string drawingFileName, string relationshipId)
        {
            // Duplicates are kept, so the first matching hyperlink in insertion order is returned,
            // or null when none match.
            return _hyperlinks.FirstOrDefault(h => h.Relationship.Id == relationshipId && h.DrawingFileName == drawingFileName);
        }
    }
}
