/*
 * Callback asking to merge the entry with this id into the current one.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
   public delegate void OnMergeCurrentEntry(string entryId);
}
