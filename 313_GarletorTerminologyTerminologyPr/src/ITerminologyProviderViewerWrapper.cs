/*
 * Contract exposing a settable viewer and asking whether a term can be added.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface ITerminologyProviderViewerWrapper
    {
        ITerminologyProviderViewerWinFormsUI Viewer { get; set; }

        bool CanAddTerm();
    }
}
