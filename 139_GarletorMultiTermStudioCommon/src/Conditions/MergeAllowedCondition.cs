/*
 * Decides whether the open terms may be merged. It subscribes to term and termbase events and
 * refreshes through UpdateValue. GetValue checks, in order, the refresh state, the editor state,
 * the active termbase and the active entry, and then scans all open terms.
 */
using System;
using System.Linq;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Client.UI.Viewer;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class MergeAllowedCondition : AbstractServiceContextAwareCondition
	{
		private ITermbaseService _TermbaseService;
		private ITermService _TermService;

		protected override void OnServiceContextChanged()
		{
			// Subscribe to the relevant events
			_TermService = ServiceContext.GetService<ITermService>();
			_TermbaseService = ServiceContext.GetService<ITermbaseService>();

			_TermService.TermListChanged += _TermService_TermListChanged;
			_TermService.TermActivated += _TermService_TermActivated;
			_TermService.EditStart += _TermService_EditChange;
			_TermService.EditCancel += _TermService_EditChange;
			_TermService.EditSave += _TermService_EditChange;
			_TermService.EditNew += _TermService_EditChange;
			_TermService.EditAddCopy += _TermService_EditAddCopy;
			_TermService.EditorActivated += _TermService_EditorActivated;
			_TermService.AllTermWindowsClosed += _TermService_AllTermWindowsClosed;

			_TermbaseService.LayoutChanged += _TermbaseService_LayoutChanged;
			_TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;
			_TermbaseService.InputModelChanged += _TermbaseService_InputModelChanged;
			_TermbaseService.Refreshing += _TermbaseService_Refreshing;
		}

		private void _TermbaseService_LayoutChanged(ILayoutDefinition layout)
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

		private void _TermbaseService_InputModelChanged(IInputModelDefinition inputModel)
		{
			UpdateValue();
		}

		private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
		{
			UpdateValue();
		}

		private void _TermService_TermActivated(ITermHit term, int pass)
		{
			// Only pass 2 triggers a refresh in this class, whereas EditAllowedCondition reacts to
			// every pass except 1.
			if (2 != pass)
				return;

			UpdateValue();
		}

		private void _TermService_EditAddCopy(int pass, IEntry toBeCopied)
		{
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

		private void _TermService_TermListChanged()
		{
			UpdateValue();
		}

		protected override bool GetValue()
		{
			// Each failed check returns false at once, so later checks can assume the earlier ones
			// passed; for example, ActiveTermbase is known to be non-null from the third check on.
			// The entry lock is checked only when the termbase's Information.Local is false.
			if (_TermbaseService.IsRefreshing)
				return false;

			// Check option 1 - Active term exists
			if (_TermService.ActiveTerm == null || _TermService.EditorActive)
				return false;

			// Check - Active termbase is editable
			if (_TermbaseService.ActiveTermbase == null || !_TermbaseService.ActiveTermbase.IsEditable)
				return false;

			// Check - Entry can be merged
			// Check - Entry not locked
			// Check - Entry is writeable
			if (!_TermService.ActiveEntry.CanMergeEntry() ||
					(!_TermbaseService.ActiveTermbase.Information.Local && _TermService.ActiveEntry.GetEntryLockedBy() != null) ||
					!_TermService.ActiveEntry.IsEntryWriteable(_TermbaseService.ActiveTermbase) ||
					!_TermbaseService.ActiveTermbase.CanUseCurrentInputModel)
				return false;

			// Check - Number of open terms > 1
			_TermService = ServiceContext.GetService<ITermService>();
			// Merging needs at least two open terms, so with zero or one the method returns false
			// before the scan.
			if (_TermService.OpenTerms.Count < 2)
				return false;

			// Check - There are at least 2 terms in the same termbase but not from the same entry
			string termbase = null;
			// termbase and entry hold the first open term's values, and every later term is
			// compared against them.
			string entry = null;
			bool hasDifferentEntry = false;
			// Trace, with open terms written as (termbase, Id): (X,5),(X,7) gives true;
			// (X,5),(X,5) gives false because no Id differs; (X,5),(Y,7) returns false at the
			// termbase check; a null term returns false at once. The != tests compare strings by
			// value.
			foreach (ITermHit term in _TermService.OpenTerms)
			{
				if (null == term)
					return false;
				// A term from a different termbase than the first ends the scan with false,
				// because every open term must come from one termbase.
				if (termbase == null)
					termbase = term.Termbase;
				else if (termbase != term.Termbase)
					return false;
				if (entry == null)
					entry = term.Id;
				else if (entry != term.Id)
					hasDifferentEntry = true;
			}

			if (hasDifferentEntry)
				return !_TermService.EditorActive;

			// Every open term shares the first term's Id, so there is nothing to merge.
			return false;
		}
	}
}
