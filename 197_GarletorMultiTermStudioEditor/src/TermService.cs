using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// This service is the messaging mechanism for the Editor. No view part
    /// communicates with any other view part directly, they all do so through
    /// this service.
    /// </summary>
    [Service(
        Id          = @"MultiTerm.Studio.TermService",
        Name        = "Service_Term_Name",
        Description = "Service_Term_Description",
        Scope       = ServiceScope.Studio
        )]
    internal partial class TermService : AbstractService
    {
        /// <summary>
        /// This is the history of terms visited
        /// </summary>
        private readonly TermHistory _TermHistory = new TermHistory();

        /// <summary>
        /// Guards against a second new-window request while one is still being raised, for example
        /// from a repeated ctrl+click or ctrl+N. NewEdit also reads it.
        /// </summary>
        private bool _OpenNewWindowInProgress;

        /// <summary>
        /// Re-entrancy flag shared by RequestNextTermWindow and RequestPreviousTermWindow, so a
        /// nested request of either kind is dropped while one is running.
        /// </summary>
        private bool _RequestingWindowInProgress;
        private bool _EditorActive;
        /// <summary>
        /// Holds the last refreshed entry content and when it was refreshed. The null key with
        /// DateTime.MinValue means no refresh has happened yet.
        /// </summary>
        private KeyValuePair<IEntryContent, DateTime> _RefreshEntryContentTracker = new KeyValuePair<IEntryContent,DateTime>(null, new DateTime(1, 1, 1));
        private object _EntryContentRefreshLock = new object();

        public TermService()
        {
            OpenTerms = new List<ITermHit>();
        }

        #region Events

        /// <summary>
        /// A term has been clicked on.
        /// </summary>
        public event TermActivatedHandler TermActivated;

        /// <summary>
        /// An Event requesting a new term to be displayed.
        /// </summary>
        public event OpenTermWindowHandler OpenTermWindow;
        
        /// <summary>
        /// Event for requesting the editor view to navigate
        /// to the next term.
        /// </summary>
        public event NextTermWindowHandler NextTermWindow;

        /// <summary>
        /// Event for requeseting the editor to navigate to
        /// the previous term.
        /// </summary>
        public event PreviousTermWindowHandler PreviousTermWindow;

        /// <summary>
        /// The list of open terms is comprised of ITermHits, which must be
        /// added to the list when the editor window is opened.
        /// </summary>
        public event TermListChangedHandler TermListChanged;

        /// <summary>
        /// An event for requesting the diplayed term to be closed.
        /// </summary>
        public event TermWindowCloseHandler TermWindowClose;

        /// <summary>
        /// The event for requesting the close of all term windows
        /// </summary>
        public event AllTermWindowsCloseHandler AllTermWindowsClose;

        /// <summary>
        /// The event for the closing all term windows that a no longer valid
        /// (closing database for example)
        /// </summary>
        public event AllTermWindowsClosedHandler AllTermWindowsClosed;

        /// <summary>
        /// The event to request that all but the term windows from the active termbase be closed
        /// </summary>
        public event InvalidWindowsCloseHandler InvalidWindowsClose;

        /// <summary>
        /// This event is for requesting the closing of all windows associated with a specific termbase.
        ///
        /// The handler of this event is to fill in a dag with the list of hanldes (or the word stop) indicating
        /// whether or not they've completed closing before the event.
        /// </summary>
        public event TermWindowsCloseHandler TermWindowsClose;

        /// <summary>
        /// Event for when the termHistory has been cleared.
        /// </summary>
        public event TermHistoryClearedHandler TermHistoryCleared;
        #endregion

        #region Editor Events
        /// <summary>
        /// Event for requesting the zoom, as a percent.
        /// </summary>
        public event ZoomHandler Zoom;

        /// <summary>
        /// Event for requesting zoom change, as a positive or negative percent difference
        /// </summary>
        public event Core.Common.ZoomChangeHandler ZoomChange;

        /// <summary>
        /// Event for exporting an entry to file.
        /// </summary>
        public event EntryExportHandler EntryExport;

        /// <summary>
        /// Event for printing the active entry.
        /// </summary>
        public event EntryPrintHandler EntryPrint;

        /// <summary>
        /// Event for starting an edit
        /// </summary>
        public event Core.Common.EditStartHandler EditStart;

        /// <summary>
        /// Event for merging an edit
        /// </summary>
        public event EditMergeHandler EditMerge;

        /// <summary>
        /// Event for canceling an edit
        /// </summary>
        public event EditCancelHandler EditCancel;

        /// <summary>
        /// Event for saving an edit
        /// </summary>
        public event EditSaveHandler EditSave;

        /// <summary>
        /// Event for new
        /// </summary>
        public event EditNewHandler EditNew;

        /// <summary>
        /// Event for add copy
        /// </summary>
        public event EditAddCopyHandler EditAddCopy;

        /// <summary>
        /// Event for delete
        /// </summary>
        public event EditDeleteHandler EditDelete;

        /// <summary>
        /// Event for determining if the editor is active and in what state.
        /// </summary>
        public event EditGetEditorStatusHandler EditGetEditorStatus;

        /// <summary>
        /// Event for when GUI Paste is called
        /// </summary>
        public event EditActionHandler EditPasteEvent;

        /// <summary>
        /// Event for when GUI Copy is called
        /// </summary>
        public event EditActionHandler EditCopyEvent;

        /// <summary>
        /// Event for when GUI Cut is called
        /// </summary>
        public event EditActionHandler EditCutEvent;

        /// <summary>
        /// Event for when EditCopyField is called
        /// </summary>
        public event EditActionHandler EditCopyFieldEvent;

        /// <summary>
        /// Event for when the editor is activated or deactivated.
        /// </summary>
        public event EditorActivatedHandler EditorActivated;

        #endregion

        #region Properties
        /// <summary>
        /// Keeps track of the term that was last activated.
        /// </summary>
        public ITermHit ActiveTerm { get; private set; }


        /// <summary>
        /// Returns the TMO entry that corresponds to the ActiveTerm (or null if there isn't one)
        /// </summary>
        public IEntry ActiveEntry
        {
            get
            {
                // Returns null without touching the termbase when no term is active or the
                // connection is down. The entry is looked up by the term's Id converted to int.
                if (ActiveTerm != null && _TermbaseService.ActiveTermbase != null && _TermbaseService.ActiveTermbase.ConnectionAlive)
                {
                    //le sigh...  Static casts need to be cast again...
                    return _TermbaseService.ActiveTermbase.Termbase.Entries.Item(Convert.ToInt32(ActiveTerm.Id));
                }
                return null;
            }
        }

        /// <summary>
        /// This is the current view selected, used for navigation amongst
        /// different views as well as context menu display
        /// </summary>
        public string ActiveTermView { get; set; }

        /// <summary>
        /// The list of terms that are open in the editor view
        /// </summary>
        public List<ITermHit> OpenTerms { get; private set; }

        /// <summary>
        /// Property tracking in editor is active, which allows different
        /// commands to be availabel when displaying a term
        /// </summary>
        public bool EditorActive
        {
            get
            {
                return _EditorActive;
            }
            set
            {
                _EditorActive = value;

                if (EditorActivated != null)
                {
                    EditorActivated(value);
                }
            }
        }

        /// <summary>
        /// Indicates whether or not to suppress browse and termbase refreshes.
        /// 
        /// This has been implemented because our transaction/edit model (Start/Commit/Cancel)
        /// doesn't matchup that of Multiterm (Start/Set/Update).  One effect of this being,
        /// pressing save (update) refreshes the cached edits, messing up the state between the
        /// editor and the browse (or termbaseinfo).
        /// 
        /// SupressRefresh is used to help circumvent that non-plugin use-case while ensuring
        /// the plugin state and the underlying termbase are in sync.
        /// </summary>
        public bool SupressRefresh
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// Method used to activate a term, which will keep track of the
        /// activate term in one place for child view parts. The active
        /// term can also be accessed by this property.
        /// </summary>
        public void ActivateTerm(ITermHit term)
        {
            ActivateTerm(term, true);
        }


        public void ActivateTerm(ITermHit term, bool addToTermHistory)
        {
            // An invalid term, meaning deleted or pending delete, aborts activation completely.
            // The active term, the history and the events all stay unchanged. A null term skips
            // the check and clears the active term.
            // The service must be resolved before the check and before handlers fire, because it may
            // not have been resolved yet during startup.
            InitTermbaseService();

            if (term != null)
            {
                // Check whether deleted or pending for delete
                if (!IsTermValid(term, true))
                    return;
            }

            // History navigation passes false here, so moving back or forward does not branch the
            // history.
            if(term != null && addToTermHistory)
            {
               
                AddToTermHistory(term);
            }

            ActiveTerm = term;
            if (TermActivated != null)
            {
                // Handlers are raised twice, first with Done and then with PostProcessing, so work
                // that depends on every handler having finished can run in the second pass.
                TermActivated(term, ActionProgress.Done);
                //now one extra time for post processing.
                TermActivated(term, ActionProgress.PostProcessing);
            }
        }

        /// <summary>
        /// Attempts to retrieve a field associated with the term passed in make sure its valid.
        /// </summary>
        /// <returns>true if valid, false otherwise</returns>
        public bool IsTermValid(ITermHit term)
        {
            return IsTermValid(term, false);
        }

        /// <summary>
        /// Attempts to retrieve a field associated with the term passed in make sure its valid.
        /// </summary>
        /// <param name="refreshContent">Attempts to refresh the entry content directly before checking.</param>
        /// <returns>true if valid, false otherwise</returns>
        public bool IsTermValid(ITermHit term, bool refreshContent)
        {
            if(term == null)
            {
                return false;
            }

            // Looks up the term's own termbase rather than the active one, so terms in history
            // from other termbases are checked against where they live.
            ITermbaseInfo tInfo = _TermbaseService.Connector.GetTermbase(term.Termbase);
            if (tInfo != null)
            {
                try
                {
                    IEntryContent e = tInfo.Termbase.Entries.Item(Convert.ToInt32(term.Id)).Content;
                    // AutoRefresh is turned off so the check below reads the current content once,
                    // and only refreshes when refreshContent asks for it.
                    e.AutoRefresh = false;

                    //This is used when we need to refresh specifically.  From Show last locally modified
                    //and delete commands.
                    if (refreshContent)
                    {
                        RefreshEntryContent(e);
                    }

                    //Select any datalevel to check the state of this entry
                    string content = e.Content;

                    //No exceptions caught, you can now access this term.
                    return true;
                }
                catch(System.Runtime.InteropServices.COMException com)
                {
                    // These matches treat specific termbase errors as reachable entries. Any other
                    // COMException falls through to the final return false.
                    if (com.Message.Contains("80040219"))
                    {
                        //The termbase answered with this code, the term is treated as reachable.
                        return true;
                    }
                    //Some newer error codes seem to be based on the Exception class... not sure why.
                    else if(com.Message.Contains("You do not have read access to this entry class"))
                    {
                        //Oddly, this case is actually a success because we're able to check the termbase fine,
                        //we just don't have access to the content.
                        return true;
                    }
                    else if (com.ErrorCode == unchecked(((int)(0x80040219))))
                    {
                        //Same code as above, reported through the error code only.
                        return true;
                    }
                }
                catch (System.SystemException cheese)
                {
                    // We don't have access to this content?
                    if (cheese.Message.Contains("You do not have read access to this entry class"))
                    {
                        //Similar to above, this is success because the user has some kind of access,
                        //but we didn't get the level we wanted.
                        return true;
                    }
                }
                catch (System.Exception)
                {
                    // Any exception not matched above makes the term invalid.
                    return false;
                }
            }

            //Unknown state, invalid.
            return false;
        }


        /// <summary>
        /// A content refresh can be time consuming, even when the connection to the termbase
        /// is fine (that's the blocking call Termbase.EnsureValidObject).  This method ensures
        /// a entry content not refreshed within the last configured interval is refreshed.
        /// </summary>
        private void RefreshEntryContent(IEntryContent entryContent)
        {
            //This block synchronizes our content refreshes, so only one is underway at a time
            //and only once every 30 seconds.
            lock (_EntryContentRefreshLock)
            {
                // Throttles refreshes. A different content object always refreshes. The same
                // object refreshes only after more than 30 seconds; for example, one refreshed at
                // 10:00:00 is refreshed again at 10:00:31 but not at 10:00:20.
                if (_RefreshEntryContentTracker.Key == null ||
                    (_RefreshEntryContentTracker.Key != entryContent) ||
                    (_RefreshEntryContentTracker.Key == entryContent && _RefreshEntryContentTracker.Value.AddSeconds(30) < DateTime.Now))
                {
                    entryContent.Refresh();
                    // The timestamp is taken after Refresh returns, so the 30 seconds count from
                    // the end of a slow refresh.
                    _RefreshEntryContentTracker = new KeyValuePair<IEntryContent, DateTime>(entryContent, DateTime.Now);
                }
            }
        }

        /// <summary>
        /// Add the passed in term to the TermHistory, intelligently.
        /// </summary>
        private void AddToTermHistory(ITermHit term)
        {
            //If the term history is empty, ensure that we add the current entry to it.
            //The history of the (first) entry to be added needs to be "seeded," but
            //the termhistory Add method cannot be adjusted without breaking something
            //else, so we need to do this on add.
            //if this is the only item in the termhistory and there is an activeterm, we need to
            //get it in the history.
            if (_TermHistory.Count == 0 && ActiveTerm != null)
            {
                // Puts the term that was active before history began at the bottom of the history,
                // so the first navigated term has something to go back to.
                _TermHistory.Add(ActiveTerm);
            }
            //This fixes a scenario where the Active Term was from termbase "X", but the entry was deleted.
            //In that case no items were added (for termbase X), but the editor now shows the status of the new
            //term (in termbase "Y"), but the history would not have this term (termbase "Y) in it. So we add it now.
            _TermHistory.Add(term);

            // Drops invalid entries right behind the new current one, so Back never lands on a
            // deleted entry. The loop stops at the first valid one, so older invalid entries stay
            // until reached.
            while (PreviousTermExists)
            {
                //If this term is valid we're good
                if (IsTermValid(_TermHistory.PeekPrevious()))
                {
                    break;
                }

                //We end up here when the peek term is not valid, so we clear it
                //until a valid one is found.
                _TermHistory.ClearPrevious();
            }                        
        }

        /// <summary>
        /// Navigates the termhistory to the next available term
        /// </summary>
        public void NextTerm()
        {
            // Skips and removes invalid forward entries until a valid one is opened or the forward
            // path is empty.
            while (NextTermExists)
            {
                //the next item is still valid, we'll obey the request.
                if (IsTermValid(_TermHistory.PeekNext()))
                {
                    // Passes addToHistory false so that reopening through history does not trim
                    // the forward path.
                    RequestOpenTermWindow(_TermHistory.Next(), false, false);
                    break;
                                        
                }
                //this shouldn't occur, but who knows - they delete with the
                //termbase browser while a term in the history is active.
                else
                {
                    //we end up here when the peeked term is not valid (deleted)
                    //so we clear that term and try again.
                    _TermHistory.ClearNext();
                }
            }
        }

        /// <summary>
        /// Returns true if the TermHistory has a next term
        /// </summary>
        public bool NextTermExists
        {
            get
            {
                // Relies on default(ITermHit) being null. A missing neighbour reads as no next
                // term.
                return (_TermHistory.PeekNext() != null);
            }
        }

        /// <summary>
        /// Navigates the termhistory to the privous available term
        /// </summary>
        public void PreviousTerm()
        {
            while (PreviousTermExists)
            {
                //the previous item is still valid, we'll obey the request.
                if (IsTermValid(_TermHistory.PeekPrevious()))
                {
                    // Mirrors NextTerm. Previous() moves current before the window opens, and
                    // addToHistory false keeps the path.
                    RequestOpenTermWindow(_TermHistory.Previous(), false, false);
                    break;                 
                 
                }
                //this shouldn't occur, but who knows - they delete with the
                //termbase browser while a term in the history is active.
                else
                {
                    //we end up here when the peeked term is not valid (deleted)
                    //so we clear that term and try again.
                    _TermHistory.ClearPrevious();
                }
            }
        }

        /// <summary>
        /// Returns true if the TermHistory has a previous term
        /// </summary>
        public bool PreviousTermExists
        {
            get
            {
                return (_TermHistory.PeekPrevious() != null);
            }
        }

        /// <summary>
        /// Clears the Term History.
        /// </summary>
        public void ClearTermHistory()
        {
            _TermHistory.Clear();
            if (TermHistoryCleared != null)
            {
                TermHistoryCleared();
            }
        }

        /// <summary>
        /// A method used to request opening a new term in the
        /// term display, these method allows any form to request
        /// a new term to be displayed.
        /// </summary>
        public void RequestOpenTermWindow(ITermHit term, bool newWindow)
        {
            RequestOpenTermWindow(term, newWindow, true);
        }

        /// <summary>
        /// A method used to request opening a new term in the
        /// term display, these method allows any form to request
        /// a new term to be displayed. Which another overload,
        /// this one allows you to tell the system not to track
        /// this term when being displayed, for example, if you are
        /// navigating through the termhistory.
        /// </summary>
        public void RequestOpenTermWindow(ITermHit term, bool newWindow, bool addToHistory)
        {
            // Requests are ignored while the active termbase is disconnected. A null service or no
            // active termbase does not block the request.
            if (_TermbaseService != null && _TermbaseService.ActiveTermbase != null
                && !_TermbaseService.ActiveTermbase.ConnectionAlive)
                return;

            // Defect 129600: When Browse window has focus and ctrl+click is used twice in succession on one ITermHit
            // this now results in two edit views being opened or one editor view and one Browse view containing editor.
            //
            // Fix: When term hit is requested to be opened in new window it is checked if it is already open.
            // The editor is then activated and if newWindow is false (ie editor clink was used) the browser is activated also
            // to take focus away from the binding/file/schedule window it was contained within.
            if (term != null && 
                    (term == ActiveTerm || 
                        (ActiveTerm != null && term.Id           == ActiveTerm.Id &&
                                               term.Termbase     == ActiveTerm.Termbase)
                    )
                )
            {
                // Reopening the same term, whether the same object or the same Id and Termbase,
                // only re-activates it. No second window opens and no open event is raised.
                ActivateTerm(term);
                return;
            }

            // Check whether already pending opening new window
            if (newWindow && _OpenNewWindowInProgress)
                return;

            // Set flag whether opening new window has been initiated
            if (newWindow)
                _OpenNewWindowInProgress = true;

            // Runs before ActiveTerm is set, so handlers of OpenTermWindow can read both.
            InitTermbaseService();
            ActiveTerm = term;

            if (OpenTermWindow != null)
            {
                OpenTermWindow(term, newWindow, addToHistory);
            }

            // Open new window complete
            if (newWindow)
                _OpenNewWindowInProgress = false;
        }



        /// <summary>
        /// Request an action that will open a new window for the current
        /// term.
        /// </summary>
        public void RequestNextTermWindow()
        {
            //Paranoid check to ensure we don't process next windows multiple times.
            //Some systems (controls that sit on top of Mousebuttondown events for eaxmple, in preview builds
            //of Editor)
            if (_RequestingWindowInProgress)
                return;

            // Reset only after handlers return. A handler that raises a previous or next request
            // again is ignored.
            _RequestingWindowInProgress = true;
            if (NextTermWindow != null)
            {
                NextTermWindow();
            }
            _RequestingWindowInProgress = false;
        }

        /// <summary>
        /// Request an action that will open a new window for the current
        /// term.
        /// </summary>
        public void RequestPreviousTermWindow()
        {
            //Paranoid check to ensure we don't process next windows multiple times.
            //Some systems (controls that sit on top of Mousebuttondown events for eaxmple, in preview builds
            //of Editor)
            if (_RequestingWindowInProgress)
                return;

            _RequestingWindowInProgress = true;
            if (PreviousTermWindow != null)
            {
                PreviousTermWindow();
            }
            _RequestingWindowInProgress = false;
        }

        /// <summary>
        /// A method that will cause the current term to be closed. This
        /// is useful for requesting closing from other Command handlers.
        /// </summary>
        public void RequestCloseTermWindow()
        {
            if (TermWindowClose != null)
            {
                TermWindowClose();
            }
        }

        /// <summary>
        /// A method that will cause all shown terms to be closed, this is
        /// useful for requesting closing of all terms.
        /// </summary>
        public void RequestCloseAllTermWindows()
        {
            if (AllTermWindowsClose != null)
            {
                AllTermWindowsClose();
            }
        }

        /// <summary>
        /// Requests closing all windows except the ones associated with the active termbase.
        /// </summary>
        public void RequestCloseInvalidWindows()
        {
            if (InvalidWindowsClose != null)
            {
                InvalidWindowsClose();
            }
        }

        /// <summary>
        /// Requests closure of term windows associated with the passed in termbase.
        /// </summary>
        /// <returns>True, when all handlers are done closing.</returns>
        public bool RequestCloseTermWindows(ITermbase termbase)
        {
            bool stop = false;

            if (TermWindowsClose != null)
            {
                // Server termbases are matched by name, local ones by file path. Handlers must
                // compare against the same key.
                string tbAssociation = termbase.Information.Name;
                if (termbase._IsLocal)
                {
                    tbAssociation = termbase.Information.Path;
                }

                // Handlers set stop to true when they could not finish closing. The method returns
                // false in that case.
                TermWindowsClose(tbAssociation, ref stop);
            }

            return !stop;
        }

        /// <summary>
        /// This method triggers the termlistChanged event, which all view parts using the
        /// Term List should listen for.
        /// </summary>
        public void TermWindowsChanged()
        {
            if (TermListChanged != null)
            {
                TermListChanged();
            }
        }

        /// <summary>
        /// This method triggers the AllTermWindowsClosed event.
        /// </summary>
        public void TermWindowsClosed()
        {
            if (AllTermWindowsClosed != null)
            {
                AllTermWindowsClosed();
            }
        }

        private void InitTermbaseService()
        {
            //init quirk, need for flows.
            if (_TermbaseService == null)
            {
                // Resolved lazily, because the termbase service may not be available when this
                // service is built.
                _TermbaseService = Context.GetService<ITermbaseService>();
            }
        }

        /// <summary>
        /// Called when something other than the Editor wants to request a new zoom level, as a percent.
        /// 100% will be the default zoom.
        /// </summary>
        public void SetZoom(int percent)
        {
            if (Zoom != null)
            {
                Zoom(percent);
            }
        }

        /// <summary>
        /// Called when something other than the Editor wants to request a zoom level change, this can be positive or negative.
        /// </summary>
        public void ChangeZoom(int difference)
        {
            if (ZoomChange != null)
            {
                ZoomChange(difference);
            }
        }

        /// <summary>
        /// Export the entry currently loaded in the editor to a file.
        /// </summary>
        public void ExportEntry()
        {
            if (EntryExport != null)
            {
                EntryExport();
            }
        }

        /// <summary>
        /// Print the entry being edited.
        /// </summary>
        public void PrintEntry()
        {
            if (EntryPrint != null)
            {
                EntryPrint();
            }
        }

        /// <summary>
        /// Starts an edit, will cause any previous actions and current
        /// edits to be canceled.
        /// </summary>
        public void StartEdit(int pass)
        {
            //The event handler might not be subscribed to yet on the initial display of the plugin.
            if (EditStart != null)
            {
                //ensure the termbase is accessible on edit start.
                if(TermbaseUtilities.CheckTermbaseConnection(_TermbaseService.ActiveTermbase, pass == Convert.ToInt32(ActionProgress.Begin)))
                {
                    EditStart(pass);
                }
                //Tell the editor to cancel its pending edit request
                else
                {
                    EditStart(Convert.ToInt32(ActionProgress.Cancel));
                }
            }
            
        }

        /// <summary>
        /// Merges the current edits
        /// </summary>
        public void MergeEdit(int pass)
        {
            //The event handler might not be subscribed to yet on the initial display of the plugin.
            if (EditMerge != null && TermbaseUtilities.CheckTermbaseConnection(_TermbaseService.ActiveTermbase, pass == Convert.ToInt32(ActionProgress.Begin)))
            {
                EditMerge(pass);
            }
        }

        /// <summary>
        /// Cancels the current edits
        /// </summary>
        public void CancelEdit(int pass)
        {
            //this can occure when in the middle of an edit (for example, a resource attachment)
            //and you switch termbases, or perhaps one closes.
            if (EditCancel != null)
            {
                EditCancel(pass);
            }
        }

        /// <summary>
        /// Saves the current edits
        /// </summary>
        public void SaveEdit(int pass)
        {
            if(EditSave != null)
            {
                EditSave(pass);
            }
        }


        /// <summary>
        /// Creates a new entry
        /// </summary>
        public void NewEdit(int pass)
        {
            //edits should cancel if no connection or readonly when we begin.
            //Updated to prevent opening multiple windows when ctrl-N is pressed (STUDIO-21318)
            if (EditNew != null && !_OpenNewWindowInProgress && TermbaseUtilities.CheckTermbaseConnection(_TermbaseService.ActiveTermbase, pass == Convert.ToInt32(ActionProgress.Begin)))
            {
                // Skipped while a new window is opening, so that ctrl+N pressed repeatedly does
                // not open several windows. The editor then gets Cancel instead.
                EditNew(pass);
            }
            //tell the editor to drop it's pending edit request
            else if (EditNew != null)
            {
                EditNew(Convert.ToInt32(ActionProgress.Cancel));
            }
        }

        /// <summary>
        /// Creates a new entry, copying the passed in entry
        /// </summary>
        public void AddCopyEdit(int pass, IEntry toBeCopied)
        {
            //cancel pending edits if can't copy.
            if(EditAddCopy != null && TermbaseUtilities.CheckTermbaseConnection(_TermbaseService.ActiveTermbase, pass == Convert.ToInt32(ActionProgress.Begin)))
            {
                EditAddCopy(pass, toBeCopied);
            }
            //Cancel add copy if we didn't take it.
            else if (EditAddCopy != null)
            {
                // Cancel still receives the entry, so the handler sees the same arguments on both
                // outcomes.
                EditAddCopy(Convert.ToInt32(ActionProgress.Cancel), toBeCopied);
            }
        }

        /// <summary>
        /// Deletes the current entry
        /// </summary>
        public void DeleteEdit(int pass)
        {
            //Deletes shouldn't happen against invalid termbases.
            if (EditDelete != null && TermbaseUtilities.CheckTermbaseConnection(_TermbaseService.ActiveTermbase, pass == Convert.ToInt32(ActionProgress.Begin)))
            {
                EditDelete(pass);
            }
        }

        protected override void OnStart()
        {
            // Create an event handler for the window closing to group all open term windows
            // and ensure they get closed first
            Context.Window.Closing += new StudioWindowCancelEventHandler(Window_Closing);
        }

        /// <summary>
        /// This method cancels the closing of the window if there are termhits outstanding - ensuring
        /// that we close all term windows first
        /// </summary>
        private void Window_Closing(IStudioWindow window, System.ComponentModel.CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                RequestCloseAllTermWindows();
                // Closing the studio window is cancelled while any term stays open after the close
                // request, for example when a handler keeps its window open.
                e.Cancel = this.OpenTerms.Count != 0;
            }
        }

        /// <summary>
        /// Called when an action needs to query the status of the editor.
        /// 
        /// If there are no handlers, an empty string is returned.
        /// </summary>
        public string GetEditorStatus()
        {
            // Returns an empty string when nobody subscribes. With several subscribers, only the
            // last handler's return value is used.
            return EditGetEditorStatus == null ? "" : EditGetEditorStatus();
        }

        /// <summary>
        /// Raises the event for cutting text in the editor.
        /// </summary>
        public void EditCut()
        {
            if (EditCutEvent != null)
            {
                EditCutEvent();
            }
        }

        /// <summary>
        /// Raises the event for copying text in the editor.
        /// </summary>
        public void EditCopy()
        {
            if (EditCopyEvent != null)
            {
                EditCopyEvent();
            }
        }

        /// <summary>
        /// Raises the event for pasting text in the editor.
        /// </summary>
        public void EditPaste()
        {
            if (EditPasteEvent != null)
            {
                EditPasteEvent();
            }
        }
 
        /// <summary>
        /// Raises the event for copying the selected field to the clipboard.
        /// </summary>
        public void EditCopyField()
        {
            if (EditCopyFieldEvent != null)
            {
                EditCopyFieldEvent();
            }
        }
    }

}
