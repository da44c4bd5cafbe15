/*
 * Signature for notifying listeners that the editor became active or inactive.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
   public delegate void EditorActivatedHandler(bool active);
}
