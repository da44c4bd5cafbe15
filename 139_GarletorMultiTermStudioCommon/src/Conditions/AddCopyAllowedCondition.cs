/*
 * Decides whether the active entry may be copied into a new entry. It combines four checks: the
 * termbase is editable, the active term belongs to the active termbase, the entry is readable and
 * copyable, and no refresh is running. The checks are joined by && and run left to right, so the
 * first false check stops the rest. OnServiceContextChanged subscribes to the same term and
 * termbase events as the add condition, plus layout changes. Every handler calls UpdateValue, and
 * pass-numbered events are skipped on pass 1.
 */
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    public class AddCopyAllowedCondition : AbstractServiceContextAwareCondition
    {
        private ITermbaseService _TermbaseService;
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
            _TermService.AllTermWindowsClosed += new AllTermWindowsClosedHandler(_TermService_AllTermWindowsClosed);

            // Layout changes also trigger a recalculation, because they can affect whether an
            // entry counts as readable.
            _TermbaseService.LayoutChanged += new LayoutChangedHandler(_TermbaseService_LayoutChanged);
            _TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            _TermbaseService.InputModelChanged += new InputModelChangedHandler(_TermbaseService_InputModelChanged);
            _TermbaseService.Refreshing += new RefreshActivatedHandler(_TermbaseService_Refreshing);
        }

        private void _TermbaseService_LayoutChanged(TMO.Interop.ILayoutDefinition layout)
        {
            UpdateValue();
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

        /// <summary>
        /// Handles start, merge, cancel, save and new edit events, refreshing on every pass except
        /// pass 1.
        /// </summary>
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
            // Order matters: the termbase and term checks run before the entry check, so the entry
            // utilities are reached only when a termbase and a term are both active.
            return IsTermbaseEditable() && IsActiveTermInActiveTermbase() && IsEntryEditable() && IsEditorAvailable();
        }

        private bool IsTermbaseEditable()
        {
            var tb = _TermbaseService.ActiveTermbase;
            // Unlike the add condition, this check does not consult IsReadOnly.
            return (tb != null && tb.IsEditable && tb.CanUseCurrentInputModel);
        }

        private bool IsEditorAvailable()
        {
            // The value is false while a refresh is in progress and true once it ends.
            return !_TermbaseService.IsRefreshing;
        }

        private bool IsEntryEditable()
        {
            var entry = _TermService.ActiveEntry;
            var tb = _TermbaseService.ActiveTermbase;

            // The null checks run first, so the EntryUtilities calls receive only a non-null entry
            // and termbase. The entry must pass both the readability test for this termbase and
            // the copy test.
            return entry != null && tb != null && EntryUtilities.IsEntryReadable(_TermService.ActiveEntry, _TermbaseService.ActiveTermbase) && EntryUtilities.CanCopyEntry(_TermService.ActiveEntry);
        }

        private bool IsActiveTermInActiveTermbase()
        {
            var tb = _TermbaseService.ActiveTermbase;
            var term = _TermService.ActiveTerm;

            // Compares the term's Termbase value with the active termbase's Id. For example, a
            // term found in a different termbase than the active one gives false.
            return (term != null && tb != null && term.Termbase.Equals(tb.Id));
        }
    }
}
