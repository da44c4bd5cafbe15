/*
 * Holds the page being built. Each call to PreparePage replaces it with a fresh, empty Page.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages
{
    internal class PageCreationContext
    {

        public Page PageInProgress { get; private set; }

        public void PreparePage()
        {
            PageInProgress = new Page();
        }
    }
}
