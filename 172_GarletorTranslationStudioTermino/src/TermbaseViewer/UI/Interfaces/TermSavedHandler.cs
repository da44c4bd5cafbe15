/*
 * Notification signature carrying the TermHit of a term that was saved.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
   public delegate void TermSavedHandler(Garletor.TranslationResourcesApi.TB.Search.TermHit term);
}
