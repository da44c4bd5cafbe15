/*
 * Opens the find-and-replace dialog in find mode: Execute resets the provider when there is one,
 * switches the dialog to its find control, then shows it modeless through Form.Show.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.FindAndReplace;
using Garletor.TranslationStudio.TranslationMemoryManager.FindAndReplace;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ActionHandlers
{
    internal class FindActionHandler : FindAndReplaceActionHandler
    {
		public FindActionHandler(ITranslationMemoryManagementService service, AbstractFindAndReplaceProvider provider, IStudioWindow studioWindow) : base(provider, service, studioWindow)
        {
        }
        #region IActionHandler Members

        public override void Execute()
        {
            Provider?.Reset();

            // Dialog must be a Form, since the cast throws InvalidCastException otherwise.
            var form = ((Form)Dialog);
            Dialog.ShowFindControl();

            form.Show();
        }

        #endregion IActionHandler Members
    }
}
