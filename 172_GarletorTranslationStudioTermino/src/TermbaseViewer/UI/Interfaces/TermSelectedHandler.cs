/*
 * Notification signature carrying the TermHit that has been selected.
 */
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
    public delegate void TermSelectedHandler(TermHit term);
}
