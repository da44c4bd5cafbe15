/*
 * Holds a WinForms terminology viewer and reports whether a term can be added through it.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    public interface ITerminologyProviderViewerWrapper
    {
        ITerminologyProviderViewerWinFormsUI Viewer { get; set; }
        bool CanAddTerm();
    }
}
