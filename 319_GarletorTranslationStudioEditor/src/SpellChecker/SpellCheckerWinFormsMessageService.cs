/*
 * Adapts the spell-checking UI message interface to the desktop's global message service: each
 * method passes its text and caption unchanged to GlobalServices.MessageService, and the OK/Cancel
 * warning returns the button result it gets back.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.SpellChecking.Api;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    public class SpellCheckerWinFormsMessageService : IUIMessageService
    {
        private readonly IWin32Window _owner;
        public SpellCheckerWinFormsMessageService(IWin32Window owner)
        {
            _owner = owner;
        }

        public void ShowError(string text)
        {
            GlobalServices.MessageService.ShowError(text);
        }

        public void ShowError(string text, string caption)
        {
            GlobalServices.MessageService.ShowError(text, caption);
        }

        public Buttons ShowOkCancelWarning(string question, string caption)
        {
            return GlobalServices.MessageService.ShowOkCancelWarning(question, caption);
        }
    }
}
