/*
 * Decides whether the active entry may be deleted. Editing, term activation, editor, window,
 * termbase activation and refresh events call UpdateValue. GetValue walks a chain of checks on the
 * active term, the active termbase and the active entry, and returns false at the first check that
 * fails. OnServiceContextChanged must set both cached services before GetValue runs.
 */
using System;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether delete is allowed.
    /// </summary>
    public class DeleteAllowedCondition<TTerm> : AbstractServiceContextAwareCondition where TTerm : class, ITermHit
    {
        private ITermbaseService _TermbaseService;
        private ITermService _TermService;
        
        protected override void OnServiceContextChanged()
        {
            _TermService = ServiceContext.GetService<ITermService>();
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();
            // The five edit events share one handler because each passes only an int pass value;
            // the copy event and the term activation event have their own handlers because they
            // carry extra arguments.
            _TermService.EditStart += new EditStartHandler(_TermService_EditChange);
            _TermService.EditMerge += new EditMergeHandler(_TermService_EditChange);
            _TermService.EditCancel += new EditCancelHandler(_TermService_EditChange);
            _TermService.EditSave += new EditSaveHandler(_TermService_EditChange);
            _TermService.EditNew += new EditNewHandler(_TermService_EditChange);
            _TermService.EditAddCopy += new EditAddCopyHandler(_TermService_EditAddCopy);
            _TermService.TermActivated += new TermActivatedHandler(_TermService_TermActivated);
            _TermService.EditorActivated += new EditorActivatedHandler(_TermService_EditorActivated);
            _TermService.AllTermWindowsClosed += new AllTermWindowsClosedHandler(_TermService_AllTermWindowsClosed);
            _TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            _TermbaseService.Refreshing += new RefreshActivatedHandler(_TermbaseService_Refreshing);
        }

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

        private void _TermbaseService_TermbaseActivated(Core.Common.DataContainers.TermbaseStatus termbase)
        {
            UpdateValue();
        }

        private void _TermService_TermActivated(ITermHit term, int pass)
        {
            // As in the edit handlers, pass 1 is ignored and any other pass triggers a refresh.
            if (1 == pass) 
                return;

            UpdateValue();
        }

        private void _TermService_EditAddCopy(int pass, IEntry toBeCopied)
        {
            if (1 == pass) 
                return;

            UpdateValue();
        }

        private void _TermService_EditChange(int pass)
        {
            if (1 == pass) 
                return;

            UpdateValue();
        }

        /// <summary>
        /// Deletion needs an active term while the editor is inactive and an editable active
        /// termbase. The term must also belong to that termbase, found by comparing the term's
        /// Termbase value with the termbase Id.
        /// </summary>
        protected override bool GetValue()
        {
            //If pretranslate is active, the term activated will be left as active so need to check for an active terbase as well
            if ((_TermService.ActiveTerm != null) 
                && !_TermService.EditorActive
                && (_TermbaseService.ActiveTermbase != null)
                && _TermbaseService.ActiveTermbase.IsEditable
                && _TermService.ActiveTerm.Termbase.Equals(_TermbaseService.ActiveTermbase.Id))
            {
                //are we local or locked
                if (_TermbaseService.ActiveTermbase.Information.Local ||
                    (EntryUtilities.GetEntryLockedBy(_TermService.ActiveEntry) == null))
                {
                    // Local termbases skip the lock test above. On a termbase that is not local,
                    // an entry locked by anyone, where GetEntryLockedBy is not null, has already
                    // given false. Here the entry must also be deletable and writeable in the
                    // active termbase.
                    if (EntryUtilities.CanDeleteEntry(_TermService.ActiveEntry) &&
                        EntryUtilities.IsEntryWriteable(_TermService.ActiveEntry, _TermbaseService.ActiveTermbase))
                    {
                        // Even when every check passes, a refresh in progress still gives false.
                        return (!_TermbaseService.IsRefreshing);
                    }
                }
            }

            // This line is reached whenever any check above fails.
            return false;
        }
    }
}
