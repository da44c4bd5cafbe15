/*
 * Holds an optional viewer and answers whether a term can be added, giving false instead of
 * throwing when no viewer is set.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    public class TerminologyProviderViewerWrapper : ITerminologyProviderViewerWrapper
    {
        #region Public Properties

        
        public ITerminologyProviderViewerWinFormsUI Viewer { get; set; }

        #endregion

        #region Public Methods

        public bool CanAddTerm()
        {
            if (Viewer == null) return false;
            return Viewer.CanAddTerm;
        }

        #endregion
    }
}
