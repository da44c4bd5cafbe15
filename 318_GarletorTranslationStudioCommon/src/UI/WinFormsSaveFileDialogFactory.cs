/*
 * Creates a new save dialog wrapper on each call; the caller owns it and must dispose it.
 */
using Garletor.TranslationStudio.Common.UI;

namespace Garletor.TranslationStudio.Common.UI
{
    public class WinFormsSaveFileDialogFactory : ISaveFileDialogFactory
    {
        public ISaveFileDialog CreateDialog()
        {
            return new WinFormsSaveFileDialog();
        }
    }
}
