/*
 * Callback asked whether an entry with the given string id exists.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
   public delegate bool OnEntryExists(string entryStringId);
}
