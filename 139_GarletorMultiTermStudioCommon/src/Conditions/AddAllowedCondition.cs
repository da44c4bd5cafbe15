/*
 * Decides whether a new entry may be added: an active termbase must exist, must not be read-only,
 * must be editable and able to use the current input model, and no refresh may be running.
 * OnServiceContextChanged stores both services and subscribes to edit, term, editor, window-close,
 * termbase, input-model and refresh events. Each of these handlers calls UpdateValue, which leads
 * to GetValue re-evaluating every check against the current service state. Pass-numbered events
 * are skipped on pass 1.
 */
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    public class AddAllowedCondition : AbstractServiceContextAwareCondition
    {
        private ITermbaseService _TermbaseService;
        /// <summary>
        /// Used only for event subscription; GetValue reads only the termbase service.
        /// </summary>
        private ITermService _TermService;
       
        protected override void OnServiceContextChanged()
        {
            _TermService = ServiceContext.GetService<ITermService>();
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();

            _TermService.EditStart += new EditStartHandler(_TermService_EditChange);
            _TermService.EditMerge += new EditMergeHandler(_TermService_EditChange);
            _TermService.EditCancel += new EditCancelHandler(_TermService_EditChange);
            _TermService.EditSave += new EditSaveHandler(_TermService_EditChange);
            _TermService.EditNew += new EditNewHandler(_TermService_EditChange);
            _TermService.EditAddCopy += new EditAddCopyHandler(_TermService_EditAddCopy); 
            _TermService.TermActivated += new TermActivatedHandler(_TermService_TermActivated);
            _TermService.EditorActivated += new EditorActivatedHandler(_TermService_EditorActivated);
            // Closing every term window also triggers a recalculation.
            _TermService.AllTermWindowsClosed += new AllTermWindowsClosedHandler(_TermService_AllTermWindowsClosed);

            _TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            _TermbaseService.InputModelChanged += new InputModelChangedHandler(_TermbaseService_InputModelChanged);
            _TermbaseService.Refreshing += new RefreshActivatedHandler(_TermbaseService_Refreshing);
        }

        /// <summary>
        /// The refreshing argument is ignored, because GetValue reads IsRefreshing from the
        /// service.
        /// </summary>
        private void _TermbaseService_Refreshing(bool refreshing)
        {
            UpdateValue();
        }

        private void _TermService_AllTermWindowsClosed()
        {
            UpdateValue();
        }

        private void _TermService_EditorActivated(bool activated)
        {
            UpdateValue();
        }

        private void _TermbaseService_InputModelChanged(TMO.Interop.IInputModelDefinition inputModel)
        {
            UpdateValue();
        }

        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            UpdateValue();
        }

        private void _TermService_TermActivated(Client.TermAccess.Interfaces.ITermHit term, int pass)
        {
            // Pass 1 is skipped so that the recalculation happens once, on the later pass.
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

        protected override bool GetValue()
        {
            // Starts as true but is always overwritten inside the try block or the catch block.
            bool termbaseIsWritable = true;

            try
            {
                if (_TermbaseService.ActiveTermbase == null)
                {
                    termbaseIsWritable = false;
                }
                else
                {
                    termbaseIsWritable = !_TermbaseService.ActiveTermbase.IsReadOnly;
                }
            }
            catch
            {
                // Any exception from reading the termbase or its IsReadOnly flag counts as not
                // writable.
                termbaseIsWritable = false;
            }

            // When ActiveTermbase is null, termbaseIsWritable is false and && short-circuits, so
            // IsEditable is never read on null. Example: a writable, editable termbase that can
            // use the input model, read while IsRefreshing is true, gives false.
            return termbaseIsWritable && _TermbaseService.ActiveTermbase.IsEditable && _TermbaseService.ActiveTermbase.CanUseCurrentInputModel && !_TermbaseService.IsRefreshing;
        }
    }
}
