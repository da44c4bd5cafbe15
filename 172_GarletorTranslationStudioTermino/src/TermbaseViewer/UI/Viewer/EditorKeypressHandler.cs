/*
 * Signature for receiving a key that was pressed inside the editor.
 */
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
   public delegate void EditorKeypressHandler(Keys keys);
}
