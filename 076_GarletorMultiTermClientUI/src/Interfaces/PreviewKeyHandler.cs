/*
 * Callback type that takes a Windows Forms Keys value and returns a bool.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.UI.Interfaces
{
    public delegate bool PreviewKeyHandler(Keys keys);
}
