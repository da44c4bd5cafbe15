/*
 * Forwards the add-term check to the currently assigned viewer.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    class TerminologyProviderViewerWrapper : ITerminologyProviderViewerWrapper
    {
        public ITerminologyProviderViewerWinFormsUI Viewer { get; set; }

        public bool CanAddTerm()
        {
            // No viewer assigned means adding is refused rather than failing.
            if(Viewer == null)
            {
                return false;
            }

            return Viewer.CanAddTerm;
        }
    }
}
