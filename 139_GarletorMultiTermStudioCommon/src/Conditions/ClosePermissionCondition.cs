/*
 * Decides whether open term windows can be closed: at least one term must be open and the termbase
 * service must not be refreshing. Editing, term list, editor, window and refresh events all reach
 * handlers that call UpdateValue. GetValue reads the current state of both services, so
 * OnServiceContextChanged must set both fields before it runs.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether we can close windows.
    /// </summary>
    public class ClosePermissionCondition<TDummy> : AbstractServiceContextAwareCondition where TDummy : class, ITermHit
    {
        private ITermService _TermService;
        private ITermbaseService _TermbaseService;

        #region AbstractServiceContextAwareCondition

        protected override void OnServiceContextChanged()
        {
            _TermService = ServiceContext.GetService<ITermService>();
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();
            // The start, merge, cancel, save and new events share one handler because each passes
            // only an int.
            _TermService.EditStart += new EditStartHandler(_TermService_EditChange);
            _TermService.EditMerge += new EditMergeHandler(_TermService_EditChange);
            _TermService.EditCancel += new EditCancelHandler(_TermService_EditChange);
            _TermService.EditSave += new EditSaveHandler(_TermService_EditChange);
            _TermService.EditNew += new EditNewHandler(_TermService_EditChange);
            _TermService.EditAddCopy += new EditAddCopyHandler(_TermService_EditAddCopy);
            _TermService.TermListChanged += new TermListChangedHandler(_TermService_TermListChanged);
            _TermService.EditorActivated += new EditorActivatedHandler(_TermService_EditorActivated);
            _TermService.AllTermWindowsClosed += new AllTermWindowsClosedHandler(_TermService_AllTermWindowsClosed);
            _TermbaseService.Refreshing += new RefreshActivatedHandler(_TermbaseService_Refreshing);
        }

        /// <summary>
        /// The refreshing argument is not used; GetValue reads IsRefreshing directly.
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

        private void _TermService_TermListChanged()
        {
            UpdateValue();
        }

        private void _TermService_EditAddCopy(int pass, IEntry toBeCopied)
        {
            // These handlers refresh only on pass 2 and ignore every other pass value, which is
            // the reverse of the pass-1 filters in the other conditions.
            if (2 != pass) 
                return;
            
            UpdateValue();
        }

        private void _TermService_EditChange(int pass)
        {
            if (2 != pass) 
                return;

            UpdateValue();
        }

        protected override bool GetValue()
        {
            // For example, three open terms during a refresh give false, and the same three terms
            // after the refresh ends give true.
            return (_TermService.OpenTerms.Count > 0) && !_TermbaseService.IsRefreshing;
        }
        #endregion
    }
}
