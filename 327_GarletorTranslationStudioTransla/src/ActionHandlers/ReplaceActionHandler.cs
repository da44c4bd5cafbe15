/*
 * Opens the same find-and-replace dialog in replace mode: Execute resets any provider, switches to
 * the replace control, then shows the form modeless.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.FindAndReplace;
using Garletor.TranslationStudio.TranslationMemoryManager.FindAndReplace;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ActionHandlers
{
    internal class ReplaceActionHandler : FindAndReplaceActionHandler
    {
        /// <summary>
        /// The argument order differs from the find handler's constructor.
        /// </summary>
        public ReplaceActionHandler(bool isReadOnly, AbstractFindAndReplaceProvider provider, ITranslationMemoryManagementService service, IStudioWindow studioWindow) : base(provider, service, studioWindow)
        {
            // A read-only translation memory disables the action, as replacing would change its
            // content.
            Enabled = !isReadOnly;
        }

        #region IActionHandler Members

        public override void Execute()
        {
            Provider?.Reset();

            var form = ((Form)Dialog);
            Dialog.ShowReplaceControl();

            form.Show();
        }

        #endregion IActionHandler Members
    }
}
