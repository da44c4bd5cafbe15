using System.Collections.Generic;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Provides a service for communication within terminology windows.
	/// </summary>
	public interface ITermService : IService
	{
		/// <summary>
		/// The context the service was started in (its window and the other services).
		/// </summary>
		IServiceContext Context { get; }

		#region Properties

		/// <summary>
		/// Gets the open terms.
		/// </summary>
		List<ITermHit> OpenTerms { get; }

		/// <summary>
		/// Gets the active terms.
		/// </summary>
		ITermHit ActiveTerm { get; }

		/// <summary>
		/// Gets the active term entry.
		/// </summary>
		IEntry ActiveEntry { get; }

		/// <summary>
		/// The active term view that should be shown - Garletor.MultiTerm.Client.TermAccess.TermView,
		/// Garletor.MultiTerm.Client.Editor.TermEditor or Garletor.MultiTerm.Client.Editor.HistoryView.
		/// </summary>
		string ActiveTermView { get; set; }

		/// <summary>
		/// True while term editor is in edit mode
		/// </summary>
		bool EditorActive { get; set; }

		/// <summary>
		/// True while refreshing termbases
		/// </summary>
		bool SupressRefresh { get; set; }

		#endregion

		#region Term Management Events

		/// <summary>
		/// Event to be raised when a term becomes active.
		/// </summary>
		event TermActivatedHandler TermActivated;

		/// <summary>
		/// Event to be raised when a request to acctivate a term is issued.
		/// </summary>
		event OpenTermWindowHandler OpenTermWindow;

		/// <summary>
		/// Event to be raised when a request to acctivate the next term is issued.
		/// </summary>
		event NextTermWindowHandler NextTermWindow;

		/// <summary>
		/// Event to be raised when a request to acctivate the previous term is issued.
		/// </summary>
		event PreviousTermWindowHandler PreviousTermWindow;

		/// <summary>
		/// Event to be raised when a term is about to be created or term list has been updated.
		/// </summary>
		event TermListChangedHandler TermListChanged;

		/// <summary>
		/// Event to be raised when a request to close the current term is issued.
		/// </summary>
		event TermWindowCloseHandler TermWindowClose;

		/// <summary>
		/// Event to be raised when a request to close all terms windows is issued.
		/// </summary>
		event AllTermWindowsCloseHandler AllTermWindowsClose;

		/// <summary>
		/// Event to be raised when a request to close the terms windows from a termbase is issued.
		/// </summary>
		event TermWindowsCloseHandler TermWindowsClose;

		/// <summary>
		/// Event to be raised when a request to close termbases is issued.
		/// </summary>
		event InvalidWindowsCloseHandler InvalidWindowsClose;

		/// <summary>
		/// Event to be raised when all term windows are closed.
		/// </summary>
		event AllTermWindowsClosedHandler AllTermWindowsClosed;

		/// <summary>
		/// Event to be raised when the history of the term views is cleared.
		/// </summary>
		event TermHistoryClearedHandler TermHistoryCleared;

		/// <summary>
		/// Event raised when a zoom percentage (set or change) is requested.
		/// </summary>
		event ZoomHandler Zoom;

		/// <summary>
		/// Event to be raised when a 'Zoom Change' percentage is requested.
		/// </summary>
		event ZoomChangeHandler ZoomChange;

		/// <summary>
		/// Event raised when a 'Export Entry' is requested.
		/// </summary>
		event EntryExportHandler EntryExport;

		/// <summary>
		/// Event to be raised when a 'Print Entry' is requested.
		/// </summary>
		event EntryPrintHandler EntryPrint;

		/// <summary>
		/// Event raised when a 'Edit Start' is requested.
		/// </summary>
		event EditStartHandler EditStart;

		/// <summary>
		/// Event to be raised when a 'Edit Save Merge' is requested.
		/// </summary>
		event EditMergeHandler EditMerge;

		/// <summary>
		/// Event raised when a 'Edit Cancel' is requested.
		/// </summary>
		event EditCancelHandler EditCancel;

		/// <summary>
		/// Event to be raised when a 'Edit Save' is requested.
		/// </summary>
		event EditSaveHandler EditSave;

		/// <summary>
		/// Event raised when a 'Edit New' is requested.
		/// </summary>
		event EditNewHandler EditNew;

		/// <summary>
		/// Event to be raised when a 'Edit Add to termbase' is requested.
		/// </summary>
		event EditAddCopyHandler EditAddCopy;

		/// <summary>
		/// Event raised when a 'Edit Delete' is requested.
		/// </summary>
		event EditDeleteHandler EditDelete;

		/// <summary>
		/// Event to be raised when a 'Edit Get Editor Status' is requested.
		/// </summary>
		event EditGetEditorStatusHandler EditGetEditorStatus;

		/// <summary>
		/// Event raised when a 'Edit Paste' is requested.
		/// </summary>
		event EditActionHandler EditPasteEvent;

		/// <summary>
		/// Event to be raised when a 'Edit Copy' is requested.
		/// </summary>
		event EditActionHandler EditCopyEvent;

		/// <summary>
		/// Event raised when a 'Cut' is requested.
		/// </summary>
		event EditActionHandler EditCutEvent;

		/// <summary>
		/// Event to be raised when a 'Edit Copy Field' is requested.
		/// </summary>
		event EditActionHandler EditCopyFieldEvent;

		/// <summary>
		/// Event to be raised when the editor get activated.
		/// </summary>
		event EditorActivatedHandler EditorActivated;

		#endregion

		#region Term Management Methods

		/// <summary>
		/// Activates a term.
		/// </summary>
		/// <param name="term">The term to activate.</param>
		void ActivateTerm( ITermHit term );

		/// <summary>
		/// Activates a term.
		/// </summary>
		/// <param name="term">The term to activate.</param>
		/// <param name="addToHistory">Specifies whether or not to add a hit to the history.</param>
		void ActivateTerm( ITermHit term, bool addToHistory );

		/// <summary>
		/// Activate next term.
		/// </summary>
		void NextTerm();

		/// <summary>
		/// Checks if a next term is available
		/// </summary>
		bool NextTermExists { get; }

		/// <summary>
		/// Activate previous term.
		/// </summary>
		void PreviousTerm();

		/// <summary>
		/// Checks if a previous term is available
		/// </summary>
		bool PreviousTermExists { get; }

		/// <summary>
		/// Request that a new term window be opened.
		/// </summary>
		/// <param name="term">The term to open.</param>
		/// <param name="newWindow">Whether to open in new window or re-use existing.</param>
		void RequestOpenTermWindow( ITermHit term, bool newWindow );

		/// <summary>
		/// Request that a new term window be opened.
		/// </summary>
		/// <param name="term">The term to open.</param>
		/// <param name="newWindow">Whether to open in new window or re-use existing.</param>
		/// <param name="addToHistory">Specifies whether or not to add a hit to the history.</param>
		void RequestOpenTermWindow( ITermHit term, bool newWindow, bool addToHistory );

		/// <summary>
		/// Request that the next term window by activated.
		/// </summary>
		void RequestNextTermWindow();

		/// <summary>
		/// Request that the previous term window by activated.
		/// </summary>
		void RequestPreviousTermWindow();

		/// <summary>
		/// Request that the active term window closes.
		/// </summary>
		void RequestCloseTermWindow();

		/// <summary>
		/// Request that the windows from a termbase closes.
		/// </summary>
		bool RequestCloseTermWindows( ITermbase termbase );

		/// <summary>
		/// Request that all term windows close.
		/// </summary>
		void RequestCloseAllTermWindows();

		/// <summary>
		/// Request that invalid term windows be closed.
		/// </summary>
		void RequestCloseInvalidWindows();

		/// <summary>
		/// Notifies that all terms are closed.
		/// </summary>
		void TermWindowsClosed();

		/// <summary>
		/// Notifies that the term view/termbase has been modified.
		/// </summary>
		void TermWindowsChanged();

		#endregion

		#region Editor Methods

		/// <summary>
		/// Sets the zoom percentage.
		/// </summary>
		/// <param name="percent"></param>
		void SetZoom( int percent );

		/// <summary>
		/// Changes the zoom percentage by a +/- difference.
		/// </summary>
		/// <param name="difference"></param>
		void ChangeZoom( int difference );

		/// <summary>
		/// Export Entry.
		/// </summary>
		void ExportEntry();

		/// <summary>
		/// Print Entry.
		/// </summary>
		void PrintEntry();

		/// <summary>
		/// Start Edit.
		/// </summary>
		void StartEdit( int pass );

		/// <summary>
		/// Merge Edit.
		/// </summary>
		void MergeEdit( int pass );

		/// <summary>
		/// Cancel Edit.
		/// </summary>
		void CancelEdit( int pass );
		
		/// <summary>
		/// Save Edit.
		/// </summary>
		void SaveEdit( int pass );
		
		/// <summary>
		/// New Edit.
		/// </summary>
		void NewEdit( int pass );
		
		/// <summary>
		/// Add Copy Edit.
		/// </summary>
		void AddCopyEdit( int pass, IEntry toBeCopied );

		/// <summary>
		/// Delete Edit.
		/// </summary>
		void DeleteEdit( int pass );

		/// <summary>
		/// Gets the editor status.
		/// </summary>
		string GetEditorStatus();
		
		
		/// <summary>
		/// Edit Cut.
		/// </summary>
		void EditCut();

		/// <summary>
		/// Edit Copy.
		/// </summary>
		void EditCopy();

		/// <summary>
		/// Edit Paste.
		/// </summary>
		void EditPaste();
		
		/// <summary>
		/// Edit CopyField.
		/// </summary>
		void EditCopyField();

		#endregion

		#region Other

		/// <summary>
		/// Determines whether a term is still fetchable
		/// </summary>
		bool IsTermValid( ITermHit term );

		/// <summary>
		/// Determines whether a term is still fetchable
		/// </summary>
		bool IsTermValid( ITermHit term, bool refreshContent );

		/// <summary>
		/// Clears the term history.
		/// </summary>
		void ClearTermHistory();

		#endregion
	}
}
