/*
 * Holds every Hyperlink collected during writing, in insertion order, and finds them by worksheet
 * path and parsed reference. Lookups scan the whole list. Duplicates are allowed, and GetHyperlink
 * returns the earliest added match.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks
{
    internal class HyperlinksContext
    {
        private readonly List<Hyperlink> _hyperlinks;

        public HyperlinksContext()
        {
            _hyperlinks = new List<Hyperlink>();
        }

        public void Add(Hyperlink hyperlink)
        {
            _hyperlinks.Add(hyperlink);
        }

        public Hyperlink GetHyperlink(string worksheetRelativePath, IHyperlinkReference reference)
        {
            // Paths are compared with ordinal string equality, and references through their Equals
            // implementation.
            return _hyperlinks.FirstOrDefault(h => h.SheetRelativePath == worksheetRelativePath && h.Reference.Equals(reference));
        }

        public bool HasHyperlinksInSheet(string relativeWorksheetPath)
        {
            return _hyperlinks.Any(h => h.SheetRelativePath == relativeWorksheetPath);
        }

        public IEnumerable<Hyperlink> GetHyperlinksInSheet(string relativeWorksheetPath)
        {
            // The query is deferred, so it also sees hyperlinks added after the call until it is
            // enumerated.
            return _hyperlinks.Where(h => h.SheetRelativePath == relativeWorksheetPath);
        }
    }
}
