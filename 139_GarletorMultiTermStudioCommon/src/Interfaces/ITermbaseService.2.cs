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
	/// Provides a service for managing termbases.
	/// </summary>
	public interface ITermbaseService : IService
	{
		#region Properties

		/// <summary>
		/// Gets the available termbases.
		/// </summary>
		List<TermbaseStatus> Termbases { get; }

		/// <summary>
		/// Gets the termbase infos.
		/// </summary>
		List<ITermbaseInfo> TermbaseInfos { get; }

		/// <summary>
		/// Gets or sets the termbase connector.
		/// </summary>
		ITermbaseConnector Connector { get; set; }
		
		/// <summary>
		/// Gets or sets the active termbase.
		/// </summary>
		TermbaseStatus ActiveTermbase { get; set; }
		
		/// <summary>
		/// Gets or sets the search mode.
		/// </summary>
		tSearchMode SearchMode { get; set; }
		
		/// <summary>
		/// Gets the search mode of the last search.
		/// </summary>
		tSearchMode SearchedMode { get; set; }
		
		/// <summary>
		/// Gets or sets the search term.
		/// </summary>
		string SearchTerm { get; set; }
		
		/// <summary>
		/// Gets the search term of the last search.
		/// </summary>
		string SearchedTerm { get; set; }
		
		/// <summary>
		/// Gets the search order.
		/// </summary>
		tSearchOrder SearchOrder { get; set; }
		
		/// <summary>
		/// Gets the search results hit list.
		/// </summary>
		List<ITermHit> SearchResults { get; }

		/// <summary>
		/// Gets or sets the full form input model.
		/// </summary>
		bool FullFormInputModel { get; set; }

		/// <summary>
		/// Gets or sets the target term required.
		/// </summary>
		bool TargetRequired { get; set; }

		/// <summary>
		/// Gets or sets the slow termbase state.
		/// </summary>
		bool SlowTermbase { get; set; }

		/// <summary>
		/// Gets whether the termbase service is shutting down.
		/// </summary>
		bool ShuttingDown { get; }

		/// <summary>
		/// Gets whether termbases are closing.
		/// </summary>
		bool ClosingTermbases { get; }

		/// <summary>
		/// Gets the application status during search and closing.
		/// </summary>
		IApplicationStatus ApplicationStatus { get; }

		/// <summary>
		/// Gets or sets the state of adhoc search.
		/// </summary>
		bool AdHocSearch { get; set; }

		/// <summary>
		/// Is refreshing.
		/// </summary>
		bool IsRefreshing { get; set; }

		#endregion

		#region Events

		/// <summary>
		/// Event to be raised when the list of available termbases has changed.
		/// </summary>
		event TermbaseListChangedHandler TermbaseListChanged;

		/// <summary>
		/// Event to be raised when a pre activate on a termbase is issued.
		/// </summary>
		event TermbasePreActivateHandler TermbasePreActivate;

		/// <summary>
		/// Event to be raised when a termbases has been activated.
		/// </summary>
		event TermbaseActivatedHandler TermbaseActivated;

		/// <summary>
		/// Event to be raised when a termbases' state changes.
		/// </summary>
		event TermbaseSearchEnabledHandler TermbaseSearchEnabled;

		/// <summary>
		/// Event to be raised when a termbases has been closed.
		/// </summary>
		event TermbaseClosedHandler TermbaseClosed;

		/// <summary>
		/// Event to be raised when the search mode changes.
		/// </summary>
		event SearchModeChangedHandler SearchModeChanged;

		/// <summary>
		/// Event to be raised when the search order changes.
		/// </summary>
		event SearchOrderChangedHandler SearchOrderChanged;

		/// <summary>
		/// Event to be raised when the search term changes.
		/// </summary>
		event SearchTermChangedHandler SearchTermChanged;

		/// <summary>
		/// Event to be raised when a search has been started.
		/// </summary>
		event SearchStartedHandler SearchStarted;

		/// <summary>
		/// Event to be raised when focus should be moved to the Search by ID entry field.
		/// </summary>
		event SearchIdHandler SearchId;

		/// <summary>
		/// Event to be raised when focus should be moved to the Full text search entry field.
		/// </summary>
		event SearchTextHandler SearchText;

		/// <summary>
		/// Event to be raised when focus should be moved to the search term entry field.
		/// </summary>
		event SearchFieldActivateHandler SearchFieldActivate;

		/// <summary>
		/// Event to be raised when a search has finished.
		/// </summary>
		event SearchFinishedHandler SearchFinished;

		/// <summary>
		/// Event to be raised when a search has been saved.
		/// </summary>
		event SearchSaveHandler SearchSave;

		/// <summary>
		/// Event to be raised when the source or target indices change.
		/// </summary>
		event IndicesChangedHandler IndicesChanged;

		/// <summary>
		/// Event to be raised when the layout changes.
		/// </summary>
		event LayoutChangedHandler LayoutChanged;

		/// <summary>
		/// Event to be raised when the filter changes.
		/// </summary>
		event FilterChangedHandler FilterChanged;

		/// <summary>
		/// Event to be raised when the filter was turned on/off
		/// </summary>
		event FilterModeChangedHandler FilterModeChanged;

		/// <summary>
		/// Event to be raised when the input model changes.
		/// </summary>
		event InputModelChangedHandler InputModelChanged;

		/// <summary>
		/// Event to be raised when the slow termbase state has changed.
		/// </summary>
		event SlowTermbaseChangedHandler SlowTermbaseChanged;

		/// <summary>
		/// Event to be raised when the full form input model state has changed.
		/// </summary>
		event FullFormInputModelChangedHandler FullFormInputModelChanged;

		/// <summary>
		/// Event to be raised when the target term required state has changed.
		/// </summary>
		event TargetTermRequiredChangedHandler TargetTermRequiredChanged;

		/// <summary>
		/// Event to be raised when a request for the next entry is issued.
		/// </summary>
		event NextEntryHandler NextEntry;

		/// <summary>
		/// Event to be raised when a request for the previous entry is issued.
		/// </summary>
		event PreviousEntryHandler PreviousEntry;

		/// <summary>
		/// Event to be raised when a refresh on all termbase is issued.
		/// </summary>
		event RefreshActivatedHandler Refreshing;

		/// <summary>
		/// Event to be raised when default focus is requested.
		/// </summary>
		event DefaultFocusHandler DefaultFocus;

		/// <summary>
		/// Event to be raised when termbase selection dialog is opened.
		/// </summary>
		event TermbaseSelectionDialogPostOpenHandler SelectionDialogPostOpen;

		#endregion

		#region Termbase Management Methods

		/// <summary>
		/// Creates a termbase.
		/// </summary>
		void CreateTermbase( ITermbaseInfo info );

		/// <summary>
		/// Deletes a termbase.
		/// </summary>
		void DeleteTermbase( TermbaseStatus termbase );

		/// <summary>
		/// Closes a termbase.
		/// </summary>
		void CloseTermbase( TermbaseStatus termbase );

		/// <summary>
		/// Activates a termbase.
		/// </summary>
		/// <param name="termbase">The termbase to activate.</param>
		void ActivateTermbase( TermbaseStatus termbase );
		
		/// <summary>
		/// Activates a termbase.
		/// </summary>
		/// <param name="path">The path to the termbase.</param>
		void ActivateTermbase( string path );
		
		/// <summary>
		/// Toggles the search enabled state of a termbase.
		/// </summary>
		/// <param name="termbase">The termbase.</param>
		/// <param name="enabled">True if the termbase should be enabled.</param>
		void SearchEnableTermbase( TermbaseStatus termbase, bool enabled );

		/// <summary>
		/// Refreshes the available termbases.
		/// </summary>
		void RefreshTermbases();

		#endregion

		#region Search Methods

		/// <summary>
		/// Searches Termbase.
		/// </summary>
		/// <param name="term">The term to search for.</param>
		void Search( string term );

		/// <summary>
		/// Search the next event.
		/// </summary>
		void SearchNext();

		/// <summary>
		/// Indicates whether there are further pending results.
		/// </summary>
		bool CanSearchNext { get;  }
		
		/// <summary>
		/// Search the previous event.
		/// </summary>
		void SearchPrevious();

		/// <summary>
		/// Indicates whether there are previous pending results.
		/// </summary>
		bool CanSearchPrevious { get;  }

		/// <summary>
		/// Searches for homonyms of current term
		/// </summary>
		void SearchHomonyms();

		/// <summary>
		/// Searches for incomplete entries
		/// </summary>
		void SearchIncomplete();

		/// <summary>
		/// Searches for termbase id
		/// </summary>
		void SearchEntryId();

		/// <summary>
		/// Perform a search by entry text
		/// </summary>
		void SearchEntryText();

		/// <summary>
		/// Request that the seach box is made active.
		/// </summary>
		void GotoSearchField();

		/// <summary>
		/// Terminate the current search.
		/// </summary>
		void SaveSearch();

		/// <summary>
		/// Sets the indices.
		/// </summary>
		void SetIndices( IIndex source, IIndex target );

		/// <summary>
		/// Sets the layout.
		/// </summary>
		void SetLayout( ILayoutDefinition layout );

		/// <summary>
		/// Sets the filter.
		/// </summary>
		/// <param name="filter">The new filter.</param>
		void SetFilter( IFilterDefinition filter );

		/// <summary>
		/// Sets the filter mode.
		/// </summary>
		/// <param name="highlightMatches">The highlight matches.</param>
		void SetFilterMode( bool highlightMatches );

		/// <summary>
		/// Sets the input model.
		/// </summary>
		/// <param name="inputModel">The new input model.</param>
		void SetInputModel( IInputModelDefinition inputModel );

		/// <summary>
		/// Navigates to the next entry in the browse list.
		/// </summary>
		void NextEntryInBrowseList( bool useFilter );

		/// <summary>
		/// Navigates to the previous entry in the browse list.
		/// </summary>
		void PreviousEntryInBrowseList( bool useFilter );

		/// <summary>
		/// Requests  default focus.
		/// </summary>
		void SetDefaultFocus();

		#endregion

		#region Other

		/// <summary>
		/// Determines whether a termbase is still fetchable
		/// </summary>
		bool IsTermbaseValid( TermbaseStatus termbase );

		/// <summary>
		/// Gets the details of a termbase
		/// </summary>
		TermbaseStatus GetTermbaseStatus( string termbase );

		/// <summary>
		/// Notifies when the termbase selection dialog has been opened
		/// </summary>
		void NotifySelectionDialogPostOpen();

		#endregion
	}
}
