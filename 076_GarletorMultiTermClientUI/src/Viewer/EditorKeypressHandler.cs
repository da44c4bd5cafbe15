/*
 * Callback type that takes a Windows Forms Keys value and returns nothing.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate void EditorKeypressHandler(Keys keys);
}
