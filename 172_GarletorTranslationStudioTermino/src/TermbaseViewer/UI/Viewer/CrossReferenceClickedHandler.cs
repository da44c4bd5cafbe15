/*
 * Signature for handling a clicked cross-reference, given the TermHit it points to.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.DataContainers;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
   public delegate void CrossReferenceClickedHandler(TermHit term);
}
