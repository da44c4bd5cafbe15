/*
 * Describes the term service that the conditions in this document query. It covers the open terms,
 * the active term, entry and input model, the editor state, next and previous term navigation, and
 * events raised as terms are activated and edited. The conditions subscribe to these events and
 * then read the properties, not the event arguments, to compute their values.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Handlers receive a pass number. EditAllowedCondition ignores pass 1, while
	/// MergeAllowedCondition and PrintAllowedCondition react only to pass 2.
	/// </summary>
	public delegate void TermActivatedHandler(ITermHit term, int pass);

	public delegate void AllTermWindowsCloseHandler();

	public delegate void AllTermWindowsClosedHandler();

	public delegate void DefaultFocusHandler();

	public interface ITermService : IService
	{
		event TermListChangedHandler TermListChanged;
		event TermHistoryClearedHandler TermHistoryCleared;
		event TermActivatedHandler TermActivated;
		event AllTermWindowsClosedHandler AllTermWindowsClosed;
		event EditActionHandler EditFinished;
		event EditMergeStartHandler EditMergeStart;
		event EditMergeHandler EditMerge;
		event EditNewHandler EditNew;
		event EditCancelHandler EditCancel;
		event EditSaveHandler EditSave;
		event EditAddCopyHandler EditAddCopy;
		event EditDeleteHandler EditDelete;
		event EditStartHandler EditStart;
		event EditorActivatedHandler EditorActivated;
		event EditGetEditorStatusHandler EditorStatus;
		event EntryPrintHandler EntryPrint;
		event EntryExportHandler EntryExport;
		event DefaultFocusHandler DefaultFocus;

		#region External Delegates List
		event MatchHighlightHandler MatchHighlight;
		event CreateHitHandler CreateHit;
		#endregion

		void AddTerm(ITermHit term, bool switchToTerm, bool mergeWithActive);

		ITermHit ActiveTerm
		{
			get;
		}

		/// <summary>
		/// MergeAllowedCondition scans OpenTerms in order and treats a null element as a reason to
		/// refuse merging.
		/// </summary>
		List<ITermHit> OpenTerms
		{
			get;
		}

		List<TermbaseStatus> InvolvedTermbases
		{
			get;
		}

		IEntry ActiveEntry
		{
			get;
		}

		bool EditorActive
		{
			get;
		}

		IInputModelDefinition ActiveInputModel
		{
			get;
		}

		void UpdateOpenTerm(ITermInformation term);

		ITermHit CreateNewHitHit(string originalHit, IEntry toBeCopied);

		void ClearTermHistory(TermbaseStatus termbase, bool isStart);
		void ClearTermHistory();

		/// <summary>
		/// NextTermExists and PreviousTermExists back the next and previous term conditions, which
		/// refresh on every TermActivated and TermHistoryCleared.
		/// </summary>
		bool NextTermExists
		{
			get;
		}

		bool PreviousTermExists
		{
			get;
		}

		// Used by the context menu to determine what actions are possible
		tHitType ContextHitType
		{
			get;
			set;
		}

		void SwitchViewer(ITermHit loopTerm, int i, bool editable);

		bool AttachmentSupported
		{
			get;
		}

		EditingType Editing
		{
			get;
		}

		/// <summary>
		/// Get the Window handle on the editor. 
		/// </summary>
		int EditorWindowHandle();

		/// <summary>
		/// Get the status of the editor
		/// </summary>
		string GetEditorStatus();
	}
}
