/*
 * Decides whether editing is available for the active term by combining checks on the active
 * termbase, the active term, the active entry and the editor. When the service context changes, it
 * stores the term and termbase services in fields and subscribes a handler to each relevant event.
 * Each handler only calls UpdateValue, and GetValue recomputes the answer from the services'
 * current state rather than from the event arguments.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Exceptions;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Client.UI.Viewer;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
	public class EditAllowedCondition : AbstractServiceContextAwareCondition
	{
		/// <summary>
		/// Both service fields are set in OnServiceContextChanged and every check reads them, so
		/// GetValue depends on that method having run first.
		/// </summary>
		private ITermbaseService _TermbaseService;
		private ITermService _TermService;

		protected override void OnServiceContextChanged()
		{
			// Subscribe to the relevant events
			_TermService = ServiceContext.GetService<ITermService>();
			_TermbaseService = ServiceContext.GetService<ITermbaseService>();

			// The five edit events share one handler because it looks only at the pass number, not
			// at which edit happened.
			_TermService.EditStart += _TermService_EditChange;
			_TermService.EditMerge += _TermService_EditChange;
			_TermService.EditCancel += _TermService_EditChange;
			_TermService.EditSave += _TermService_EditChange;
			_TermService.EditNew += _TermService_EditChange;
			_TermService.EditAddCopy += _TermService_EditAddCopy;
			_TermService.TermActivated += _TermService_TermActivated;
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
			// A refresh happens on every pass except 1, and the same rule holds in the two
			// handlers below.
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
		/// The &amp;&amp; chain stops at the first failing check. For example, with no active
		/// termbase, IsTermbaseEditable returns false and the entry and editor checks are never
		/// run.
		/// </summary>
		protected override bool GetValue()
		{
			// Check - Termbase is editable
			return IsTermbaseEditable() &&
						IsActiveTermInActiveTermbase() &&
						IsEntryEditable() && IsEditorAvailable();
		}

		private bool IsTermbaseEditable()
		{
			var activeTermbase = _TermbaseService.ActiveTermbase;
			// The default layout counts as not editable, and the connection check runs only after
			// the editable and input-model flags have passed.
			return activeTermbase != null &&
				activeTermbase.IsEditable &&
				activeTermbase.CanUseCurrentInputModel &&
				activeTermbase.CheckTermbaseConnection(false) &&
				!activeTermbase.Layout.IsDefaultLayout();
		}

		private bool IsEditorAvailable()
		{
			// Editing is refused while an editor is already active or while the termbase service
			// is refreshing.
			return !_TermService.EditorActive && !_TermbaseService.IsRefreshing;
		}

		private bool IsEntryEditable()
		{
			var activeEntry = _TermService.ActiveEntry;
			var activeTermbase = _TermbaseService.ActiveTermbase;
			// Check - Current entry writeable
			// Check - Entry is not locked
			return activeEntry != null &&
				activeTermbase != null &&
				activeEntry.GetEntryLockedBy() == null &&
				activeEntry.IsEntryWriteable(activeTermbase);
		}

		private bool IsActiveTermInActiveTermbase()
		{
			TermbaseStatus activeTermbase = _TermbaseService.ActiveTermbase;
			ITermHit activeTerm = _TermService.ActiveTerm;
			// The term's Termbase value is compared with the active termbase's Id, so a term
			// opened from termbase A while termbase B is active gives false.
			return activeTerm != null && activeTermbase != null && activeTerm.Termbase.Equals(activeTermbase.Id);
		}


	}
}
