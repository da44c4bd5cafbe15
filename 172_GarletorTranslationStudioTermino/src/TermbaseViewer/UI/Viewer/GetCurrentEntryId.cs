/*
 * Callback returning the integer id of the entry currently shown.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
   public delegate int GetCurrentEntryId();

}
