/*
 * Exposes the term service's EditorActive flag as a condition value, and recalculates it whenever
 * the term service reports an edit step, a term activation or an editor activation.
 * OnServiceContextChanged looks up the term service and subscribes the handlers. Every handler
 * ends by calling UpdateValue, and GetValue then reads EditorActive from the stored service.
 * Handlers that receive a pass number skip pass 1 and react to any other pass.
 */
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    public class ActiveEditorCondition<TDummy> : AbstractServiceContextAwareCondition where TDummy : class, ITermHit
    {
        /// <summary>
        /// Assigned in OnServiceContextChanged and read by GetValue without a null check, so the
        /// service context must be set before the value is read.
        /// </summary>
        private ITermService _TermService;

        protected override void OnServiceContextChanged()
        {
            _TermService = ServiceContext.GetService<ITermService>();

            _TermService.EditStart += new EditStartHandler(_TermService_EditChange);
            _TermService.EditMerge += new EditMergeHandler(_TermService_EditChange);
            _TermService.EditCancel += new EditCancelHandler(_TermService_EditChange);
            _TermService.EditSave += new EditSaveHandler(_TermService_EditChange);
            _TermService.EditNew += new EditNewHandler(_TermService_EditChange);
            _TermService.EditAddCopy += new EditAddCopyHandler(_TermService_EditAddCopy);
            _TermService.TermActivated += new TermActivatedHandler(_TermService_TermActivated);
            _TermService.EditorActivated += new EditorActivatedHandler(_TermService_EditorActivated);
        }

        private void _TermService_TermActivated(ITermHit term, int pass)
        {
            // Pass 1 is skipped, so a two-pass event updates the value once, on pass 2.
            if (pass == 1)
            {
                return;
            }

            UpdateValue();
        }

        private void _TermService_EditAddCopy(int pass, TMO.Interop.IEntry toBeCopied)
        {
            if (pass == 1)
            {
                return;
            }

            UpdateValue();
        }

        private void _TermService_EditChange(int pass)
        {
            if (pass == 1)
            {
                return;
            }

            UpdateValue();
        }

        /// <summary>
        /// The activated argument is ignored, because GetValue reads EditorActive from the service
        /// directly.
        /// </summary>
        private void _TermService_EditorActivated(bool activated)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return _TermService.EditorActive;
        }
    }
}
