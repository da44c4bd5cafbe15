/*
 * Key-preview callback whose bool result is the handler's answer for those keys.
 */
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
    public delegate bool PreviewKeyHandler(Keys keys);
}
