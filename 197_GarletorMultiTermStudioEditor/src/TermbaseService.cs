/*
 * Keeps the list of open termbases and the active one, runs term searches against the active
 * termbase, and reports each change through events that other parts subscribe to. Search mode,
 * order, term and the input flags live in the application status object, and setting mode, order
 * or term also withdraws next/previous paging. The connector is created on the first read of
 * Connector, and RefreshTermbases rebuilds the open list from the connector's termbase infos and
 * their stored settings. Search builds a TermLookup that SearchNext and SearchPrevious then reuse.
 * Creating a termbase first moves same-named files aside, then restores or deletes them depending
 * on whether creation succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Client.TermAccess.Lookup;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Common.Exceptions;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using MultiTerm.Core.Telemetry;

namespace Garletor.MultiTerm.Studio.Editor
{
 [Service(
     Id = "MultiTerm.Studio.TermbaseService",
     Name = @"Service_Termbase_Name",
     Description = @"Service_Termbase_Description",
     Scope = ServiceScope.Plugin)]
 internal partial class TermbaseService : AbstractService, ITermbaseService
 {
  /// <summary>
  /// Created in the constructor and never replaced; it holds the values that the search and flag
  /// properties below read and write.
  /// </summary>
  private readonly IApplicationStatus _ApplicationStatus;
  /// <summary>
  /// Reads stored settings during RefreshTermbases and adds or removes entries when a termbase is
  /// created or deleted.
  /// </summary>
  private readonly TermbaseSettingsManager _TermbaseSettingsManager;
  /// <summary>
  /// Stays null until the Connector getter or setter runs; OnStop disposes it.
  /// </summary>
  private ITermbaseConnector _Connector;
  /// <summary>
  /// Built by the most recent Search; SearchNext and SearchPrevious reuse it, so both do nothing
  /// until Search has run once.
  /// </summary>
  private TermLookup _Lookup;
  /// <summary>
  /// The current hit list. Activation, index changes and closing the last termbase set it to null;
  /// the edit-delete callback removes deleted hits from it.
  /// </summary>
  private List<ITermHit> _SearchResults;
  /// <summary>
  /// Set in OnStop and never cleared.
  /// </summary>
  private bool _ShuttingDown;
  /// <summary>
  /// True only while CloseTermbase raises its close and list-changed events.
  /// </summary>
  private bool _ClosingTermbases;
  private bool _IsRefreshing;
  /// <summary>
  /// Guards SetIndices against reentry: if an IndicesChanged handler calls SetIndices again, that
  /// call returns at once.
  /// </summary>
  private bool _Busy;

  /// <summary>
  /// The service creates its own status object and settings manager. The lists start empty and the
  /// connector starts as null.
  /// </summary>
  public TermbaseService()
  {
   _ApplicationStatus = new Studio.Common.ApplicationStatus();
   _Termbases = new List<TermbaseStatus>();
   _TermbaseSettingsManager = new TermbaseSettingsManager();
   _TermbaseInfos = new List<ITermbaseInfo>();
  }

  // List of termbases to search in
  public List<TermbaseStatus> Termbases
  {
   get { return _Termbases; }
  }
  public List<ITermbaseInfo> TermbaseInfos
  {
   get { return _TermbaseInfos; }
  }

  // The termbase connector
  public ITermbaseConnector Connector
  {
   get
   {
    if (_Connector == null)
    {
     // The connector starts the engine when it first needs it (opening a termbase), so an engine that can't
     // be started is reported there, with the termbases it could not open.
     _Connector = new TermbaseConnector();
    }
    return _Connector;
   }
   // Replacing the connector rebuilds the open list from the new one at once and raises
   // TermbaseListChanged.
   set
   {
    _Connector = value;
    RefreshTermbases();
   }
  }

  // The currently active termbase
  public TermbaseStatus ActiveTermbase
  {
   get { return _ActiveTermbase; }
   set { _ActiveTermbase = value; }
  }

  // App Settings
  public IApplicationStatus ApplicationStatus
  {
   get { return _ApplicationStatus; }
  }

  /// <summary>
  /// Setting the mode clears CanSearchNext and CanSearchPrevious, so paging from an earlier search
  /// is no longer offered until Search runs again.
  /// </summary>
  public tSearchMode SearchMode
  {
   get { return _ApplicationStatus.SearchMode; }
   set
   {
    ResetSearchNextPrevious();
    _ApplicationStatus.SearchMode = value;
    if (SearchModeChanged != null)
    {
     SearchModeChanged(value);
    }
   }
  }

  /// <summary>
  /// Holds the mode that was current when the last Search began. SearchMode follows the live
  /// setting instead.
  /// </summary>
  public tSearchMode SearchedMode { get; set; }
  public tSearchOrder SearchOrder
  {
   get { return _ApplicationStatus.SearchOrder; }
   set
   {
    ResetSearchNextPrevious();
    _ApplicationStatus.SearchOrder = value;
    if (SearchOrderChanged != null)
    {
     SearchOrderChanged(value);
    }
   }
  }

  public string SearchTerm
  {
   get { return _ApplicationStatus.SearchTerm; }
   set
   {
    ResetSearchNextPrevious();
    _ApplicationStatus.SearchTerm = value;
    if (SearchTermChanged != null)
    {
     SearchTermChanged(value);
    }
   }
  }
  /// <summary>
  /// Holds the pattern as it was passed to Search, before any leading space is inserted.
  /// </summary>
  public string SearchedTerm { get; set; }

  public List<ITermHit> SearchResults
  {
   get { return _SearchResults; }
  }

  /// <summary>
  /// Unlike mode, order and term, these flag setters leave the next/previous state alone.
  /// </summary>
  public bool FullFormInputModel
  {
   get
   {
    return _ApplicationStatus.FullFormInputModel;
   }
   set
   {
    _ApplicationStatus.FullFormInputModel = value;
    if (FullFormInputModelChanged != null)
    {
     FullFormInputModelChanged(value);
    }
   }
  }

  public bool TargetRequired
  {
   get
   {
    return _ApplicationStatus.TargetRequired;
   }
   set
   {
    _ApplicationStatus.TargetRequired = value;
    if (TargetTermRequiredChanged != null)
    {
     TargetTermRequiredChanged(value);
    }
   }
  }

  public bool SlowTermbase
  {
   get
   {
    return _ApplicationStatus.SlowTermbase;
   }
   set
   {
    _ApplicationStatus.SlowTermbase = value;
    if (SlowTermbaseChanged != null)
    {
     SlowTermbaseChanged(value);
    }
   }
  }

  public bool ShuttingDown { get { return _ShuttingDown; } }
  public bool ClosingTermbases { get { return _ClosingTermbases; } }

  public bool AdHocSearch { get; set; }

  /// <summary>
  /// The setter raises Refreshing with the new value even when that value is unchanged.
  /// </summary>
  public bool IsRefreshing
  {
   get { return _IsRefreshing; }
   set
   {
    _IsRefreshing = value;
    if (Refreshing != null)
    {
     Refreshing(value);
    }
   }
  }

  /// <summary>
  /// For each info, a missing interop reference is filled in by matching its name against the raw
  /// termbases, and the first match wins. The info joins the open list only when its stored
  /// settings exist and report it open. A failure for one termbase shows an error with its id, and
  /// the loop goes on with the next one. The list event fires once at the end, even when the list
  /// is empty.
  /// </summary>
  public void RefreshTermbases()
  {
   // Reads the connector field directly, so the connector must already exist through the Connector
   // property.
   List<object> rawTermbases = _Connector.GetRawTermbases();
   _TermbaseInfos = _Connector.Termbases;
   _Termbases.Clear();
   // A second manager instance, used only to save each termbase that is listed.
   TermbaseSettingsManager m = new TermbaseSettingsManager();
   foreach (ITermbaseInfo info in _TermbaseInfos)
   {
    // Make sure the termbase reference is valid
    if (info.Termbase == null)
    {
     foreach (TMO.Interop.ITermbase t in rawTermbases)
     {
      // Uses ordinal, case-sensitive string equality.
      if (t.Name == info.Name)
      {
       info.Termbase = t;
       break;
      }
     }
    }

    // Re-populate termbase list
    Core.Settings.TermbaseSettings termbaseSettings = _TermbaseSettingsManager.GetTermbaseSettings(info);
    // Only the construction and the save are inside the try, so an exception from
    // GetTermbaseSettings leaves the method.
    try
    {
     if (termbaseSettings != null && termbaseSettings.IsOpen)
     {
      TermbaseStatus termbase = new TermbaseStatus(info,termbaseSettings);
      m.SaveTermbase(termbase, termbaseSettings.IsOpen);
      _Termbases.Add(termbase);
     }
    }
    catch (Exception ex)
    {
     string message = String.Format(ResourceLibrary.GetString("Termbase_Open_Error_Text"), info.Id);
     GlobalServices.MessageService.ShowError(ex, message);
    }
   }
   if (TermbaseListChanged != null)
   {
    TermbaseListChanged(_Termbases);
   }
  }

  public event TermbaseListChangedHandler TermbaseListChanged;
  public event TermbaseActivatedHandler TermbaseActivated;
  public event TermbasePreActivateHandler TermbasePreActivate;
  public event TermbaseSearchEnabledHandler TermbaseSearchEnabled;
  public event TermbaseClosedHandler TermbaseClosed;

  public event SearchModeChangedHandler SearchModeChanged;
  public event SearchOrderChangedHandler SearchOrderChanged;

  public event SearchTermChangedHandler SearchTermChanged;
  public event SearchStartedHandler SearchStarted;
  public event SearchIdHandler SearchId;
  public event SearchTextHandler SearchText;
  public event SearchFieldActivateHandler SearchFieldActivate;
  public event SearchFinishedHandler SearchFinished;
  public event SearchSaveHandler SearchSave;

  public event SlowTermbaseChangedHandler SlowTermbaseChanged;
  public event FullFormInputModelChangedHandler FullFormInputModelChanged;
  public event TargetTermRequiredChangedHandler TargetTermRequiredChanged;
  public event Core.Common.IndicesChangedHandler IndicesChanged;
  public event LayoutChangedHandler LayoutChanged;
  public event FilterChangedHandler FilterChanged;
  public event FilterModeChangedHandler FilterModeChanged;
  public event InputModelChangedHandler InputModelChanged;

  public event NextEntryHandler NextEntry;
  public event PreviousEntryHandler PreviousEntry;
  public event RefreshActivatedHandler Refreshing;
  public event DefaultFocusHandler DefaultFocus;

  public event TermbaseSelectionDialogPostOpenHandler SelectionDialogPostOpen;

  public void CreateTermbase(ITermbaseInfo info)
  {
   string waitingText = ResourceLibrary.GetString("Create_Termbase_Waiting");
   string doneText = ResourceLibrary.GetString("Create_Termbase_Done");
   // The waiting message stays visible until a later message replaces it, either on failure or on
   // success.
   Notify.Message(waitingText);

   // Only local termbases are compared, and the path match ignores letter case. A matching
   // path stops creation before any file is moved.
   foreach (ITermbaseInfo ti in TermbaseInfos)
   {
    if (ti.Local)
    {
     if (string.Equals(info.Path, ti.Path, StringComparison.OrdinalIgnoreCase))
     {
      // Termbase with same file name already exists
      string message = ResourceLibrary.GetString("Create_Termbase_Fail_Path_In_Use");
      string caption = ResourceLibrary.GetString("Create_Termbase_Fail_Caption");

      message = String.Format(message, ti.Path, ti.Name);
      System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      return;
     }
    }
   }

   // Create a new permanent termbase
   List<FileInfo> outOfTheWay = BackupExistingFiles(info.Path);

   // Remains null if the interop call throws, so a thrown error and a null result both take the
   // restore path below.
   TMO.Interop.ITermbase termbase = null;

   try
   {
    // The raw interop object is needed because creation goes through its local repository and is
    // not part of ITermbaseConnector. An engine that can't be started fails the creation.
    TMO.Interop.Application Application = (TMO.Interop.Application)Connector.GetRawApi();
    // The target path is passed as the last argument; the three other arguments are empty strings.
    termbase = Application.LocalRepository.Termbases.New("", "", "", info.Path);

    if (termbase != null)
    {
     TelemetryHelper.TrackCreateLocalTermbase(termbase);
    }
   }
   catch (Exception ex)
   {
    // The exception text is shown as it is, under the localized caption.
    string message = ex.Message;
    string caption = ResourceLibrary.GetString("Create_Termbase_Fail_Caption");

    System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
   }

   // Files moved aside earlier get their names back, and the status bar is cleared.
   if (termbase == null)
   {
    // something went wrong
    RestoreBackupFiles(outOfTheWay);
    Notify.Message("");
    return;
   }

   // cleanup the files that we had to overwrite
   CleanBackupFiles(outOfTheWay);

   // If all goes OK, add the new termbase to the lists
   _Connector.AddTermbase(info);

   // RefreshTermbases lists a termbase only when its stored settings report it open, so the
   // settings entry must be added before the refresh below.
   _TermbaseSettingsManager.AddTermbase(new TermbaseStatus(info), true);

   RefreshTermbases();
   // If no open termbase has this path, the first open termbase is activated instead.
   ActivateTermbase(info.Path);
   Notify.TemporaryMessage(String.Format(doneText, info.Name));
  }

  /// <summary>
  /// The connector entry goes first, then the list entry, then the termbase itself, then its
  /// settings. No event is raised here, and the active termbase is not changed.
  /// </summary>
  public void DeleteTermbase(TermbaseStatus termbase)
  {
   // Delete it from the termbase service lists
   _Connector.RemoveTermbase(termbase.Information);
   if (_Termbases.Contains(termbase))
   {
    _Termbases.Remove(termbase);
   }

   // Remove the runtime
   termbase.Termbase.Delete();

   // And the configuration
   _TermbaseSettingsManager.RemoveTermbase(termbase.Information);

   ResetSearchNextPrevious();
  }

  /// <summary>
  /// The termbase leaves both lists before any listener is told, so handlers see the list without
  /// it.
  /// </summary>
  public void CloseTermbase(TermbaseStatus termbase)
  {
   ResetSearchNextPrevious();

   // Update the termbases lists
   _Termbases.Remove(termbase);

   // Remove it from the termbases lists
   _Connector.RemoveTermbase(termbase.Information);

   // If we're closing the active one, clear it
   if (termbase.Equals(_ActiveTermbase))
   {
    _ActiveTermbase = null;
   }

   // This flag is set while listeners are notified of the close and is cleared before the
   // activation check.
   _ClosingTermbases = true;

   // Notify the termbase closing.
   if (TermbaseClosed != null)
   {
    // Both phases are raised back to back, so a listener gets ClosingStart and then ClosingEnd
    // with nothing run in between.
    TermbaseClosed(termbase, TermbaseClosedEvents.ClosingStart);
    TermbaseClosed(termbase, TermbaseClosedEvents.ClosingEnd);
   }

   // Notify it all!
   if (TermbaseListChanged != null)
   {
    TermbaseListChanged(_Termbases);
   }

   _ClosingTermbases = false;

   // Activate another termbase, unless the closed one was not the active one
   if (_ActiveTermbase == null)
   {
    // This runs when the closed termbase was the active one or when none was active. For example,
    // closing active A with B and C still open activates B; closing the last one clears the
    // results and raises TermbaseActivated with null.
    if (_Termbases.Count > 0)
    {
     ActivateTermbase(_Termbases[0]);
    }
    else
    {
     _SearchResults = null;

     if (TermbaseActivated != null)
     {
      TermbaseActivated(null);
     }
    }
   }

   // If the termbase is local, close it so that we are not locking files.
   if (termbase.Information.Local)
   {
    // The interop termbase is closed only after the events and any reactivation have run.
    termbase.Information.Termbase.Close();
   }
   // Clear the message bar
   Notify.PersistentMessage("");
  }

  /// <summary>
  /// InitTermService runs first, so the edit-delete callback is hooked up before any search results
  /// exist. The path comparison uses the current culture and ignores case. When the list is empty,
  /// nothing happens.
  /// </summary>
  public void ActivateTermbase(string path)
  {
   InitTermService();

   // Find the first open termbase with this path as it's data file
   Action<TermbaseStatus> activate = status => ActivateTermbase(status);
   foreach (TermbaseStatus termbase in Termbases)
   {
    if (TermbaseUtilities.GetPath(termbase.Information).Equals(path, StringComparison.CurrentCultureIgnoreCase))
    {
     activate(termbase);
     return;
    }
   }
   // Didn't find any termbase with that path open
   if (Termbases.Count > 0)
   {
    activate(Termbases[0]);
   }
  }

  /// <summary>
  /// A null argument clears the active termbase and the results and raises TermbaseActivated with
  /// null, without any connection check. If the connection check fails, the method returns and the
  /// previous active termbase stays in place.
  /// </summary>
  public void ActivateTermbase(TermbaseStatus termbase)
  {
   if (termbase == null)
   {
    _ActiveTermbase = null;
    _SearchResults = null;

    if (TermbaseActivated != null)
    {
     TermbaseActivated(termbase);
    }

    return;
   }

   if (termbase != null)
   {
    if (!TermbaseUtilities.CheckTermbaseConnection(termbase, true))
    {
     return;
    }
   }

   _ActiveTermbase = termbase;
   _SearchResults = null;

   // Deactivate all other termbases
   foreach (TermbaseStatus tb in _Termbases)
   {
    // Only termbases in the open list are cleared. The chosen one is marked right after, so it is
    // the only active one among them.
    tb.Information.Active = false;
   }

   // Set this one as active
   termbase.Information.Active = true;

   // Notify we're about to activate a termbase
   if (TermbasePreActivate != null)
   {
    // _ActiveTermbase is already set when this event fires, so handlers can read ActiveTermbase.
    TermbasePreActivate(termbase);
   }

   // Notify the termbase activation
   if (TermbaseActivated != null)
   {
    TermbaseActivated(termbase);
   }

   // The warning about missing layouts is shown after the activation events, so activation is not
   // stopped by it.
   if ((termbase.Termbase.LayoutDefinitions == null) || (termbase.Termbase.LayoutDefinitions.Count == 0))
   {
    string str = ResourceLibrary.GetString("Termbase_Layout_Waning");
    GlobalServices.MessageService.ShowWarning(null, str);
   }

   // Show the Permission status
   Notify.PersistentMessage(ActiveTermbase.PermissionStatus);
  }

  /// <summary>
  /// Changing which termbases are searched also withdraws next/previous paging.
  /// </summary>
  public void SearchEnableTermbase(TermbaseStatus termbase, bool enabled)
  {
   ResetSearchNextPrevious();

   termbase.Information.SearchEnabled = enabled;
   if (TermbaseSearchEnabled != null)
   {
    TermbaseSearchEnabled(termbase, enabled);
   }
  }

  /// <summary>
  /// Needs an active termbase, because its filter mode and its source and target labels are read
  /// below. Next is offered and previous is not until SearchNext has run.
  /// </summary>
  public void Search(string pattern)
  {
   CanSearchNext = true;
   CanSearchPrevious = false;
   SearchedTerm = pattern;
   SearchedMode = SearchMode;

   if (SearchStarted != null)
   {
    SearchStarted(pattern);
   }

   _Lookup = new TermLookup();
   _Lookup.Connector = _Connector;
   _Lookup.ShowFilteredTerms = ActiveTermbase.FilterHighlight;

   // For example, "&ab" becomes " &ab", and its length grows from 3 to 4, which also affects the
   // length check below.
   if (pattern.StartsWith("&"))
   {
    // Workaround to fix a Mnemonic hotkey bug
    pattern = pattern.Insert(0, " ");
   }
   // For example, in fuzzy mode "ab" has length 2 and is searched in normal mode. A single
   // character whose code is above 0xff, such as one at 0x6F22, keeps fuzzy mode. An empty pattern
   // also falls back to normal mode.
   if (tSearchMode.tmSMFuzzy == _ApplicationStatus.SearchMode && 3 > pattern.Length)
   {
    // Patterns shorter than three characters are searched in normal mode,
    // unless they start with a wide (non-Latin-1) character, which keeps
    // the fuzzy mode.
    _Lookup.SearchMode = tSearchMode.tmSMNormal;
    if (0 < pattern.Length)
    {
     int leadChar = pattern[0];
     if (0xff < leadChar)
     {
      _Lookup.SearchMode = tSearchMode.tmSMFuzzy;
     }
    }
   }
   else
   {
    _Lookup.SearchMode = _ApplicationStatus.SearchMode;
   }
   _Lookup.SearchOrder = _ApplicationStatus.SearchOrder;
   _Lookup.Source = _ActiveTermbase.Source.Label;
   _Lookup.Target = _ActiveTermbase.Target.Label;
   _Lookup.TargetRequired = _ApplicationStatus.TargetRequired;

   // The maximum hit count and the index matching are read from the settings service on every
   // search, so a change there applies to the next search.
   ISettingsService ss = Context.GetService<ISettingsService>();
   ISearchSettings s = ss.GetSearchSettings();

   _Lookup.MaxHits = s.MaximumHits;
   _Lookup.MatchIndexes = s.MatchIndexes;

   List<ITermHit> hits = new List<ITermHit>();
   hits = _Lookup.Lookup(pattern);

   // Records the mode the lookup actually used, so a short fuzzy pattern is logged as Normal.
   TelemetryTrackSearch(_Lookup, _ActiveTermbase);

   _SearchResults = hits;
   if (SearchFinished != null)
   {
    SearchFinished(hits, SearchFinishedEvents.End);
    SearchFinished(hits, SearchFinishedEvents.Start);
   }
  }

  private void TelemetryTrackSearch(TermLookup lookup, TermbaseStatus activeTermbase)
  {
   if (Telemetry.IsEnabled)
   {
    // The names and values are put into one flat list, one after the other: each name is followed
    // by its value.
    TelemetryHelper.TrackSimpleEvent("Search", new List<string>
    {
     "SearchMode", GetSearchModeName(lookup.SearchMode),
     "SearchType", GetSearchTypeName(lookup.SearchOrder),
     "SourceLanguage", activeTermbase.Source.Locale,
     "TargetLanguage", activeTermbase.Target.Locale
    });
   }
  }

  /// <summary>
  /// A value outside the three cases still gives a label, with the enum value added after
  /// "Unknown".
  /// </summary>
  private string GetSearchModeName(tSearchMode searchMode)
  {
   switch (searchMode)
   {
    case tSearchMode.tmSMNormal:
     return "Normal";
    case tSearchMode.tmSMFuzzy:
     return "Fuzzy";
    case tSearchMode.tmSMFullText:
     return "Fulltext";
    default:
     return "Unknown " + searchMode;
   }
  }

  private string GetSearchTypeName(tSearchOrder searchOrder)
  {
   switch (searchOrder)
   {
    case tSearchOrder.tmSOHierarchical:
     return "Hierarchical";
    case tSearchOrder.tmSOSequential:
     return "Sequential";
    case tSearchOrder.tmSOParallel:
     return "Parallel";
    default:
     return "Unknown " + searchOrder;
   }
  }

  /// <summary>
  /// This makes previous paging available. When no hits come back, a message appears and next is
  /// withdrawn. SearchFinished still fires with that empty or null list, so the hitlist is cleared.
  /// </summary>
  public void SearchNext()
  {
   if (_Lookup != null)
   {
    CanSearchPrevious = true;
    _Lookup.ShowFilteredTerms = ActiveTermbase.FilterHighlight;
    List<ITermHit> hits = _Lookup.LookupNext();
    _SearchResults = hits;

    if (hits == null || hits.Count == 0)
    {
     System.Windows.Forms.MessageBox.Show(
      ResourceLibrary.GetString("Hitlist_No_More_Results_Text"),
      ResourceLibrary.GetString("Hitlist_No_More_Results_Caption"),
      System.Windows.Forms.MessageBoxButtons.OK,
      System.Windows.Forms.MessageBoxIcon.Asterisk);
     CanSearchNext = false;
    }

    // Notify the hitlist that we've got results
    if (SearchFinished != null)
    {
     SearchFinished(hits, SearchFinishedEvents.End);
     SearchFinished(hits, SearchFinishedEvents.Start);
    }
    SetDefaultFocus();
   }
  }

  public bool CanSearchNext { get; private set; }

  /// <summary>
  /// This mirrors SearchNext: it makes next paging available, and withdraws previous when a step
  /// returns nothing.
  /// </summary>
  public void SearchPrevious()
  {
   if (_Lookup != null)
   {
    CanSearchNext = true;
    _Lookup.ShowFilteredTerms = ActiveTermbase.FilterHighlight;
    List<ITermHit> hits = _Lookup.LookupPrevious();
    _SearchResults = hits;

    if (hits == null || hits.Count == 0)
    {
     System.Windows.Forms.MessageBox.Show(
      ResourceLibrary.GetString("Hitlist_No_More_Results_Text"),
      ResourceLibrary.GetString("Hitlist_No_More_Results_Caption"),
      System.Windows.Forms.MessageBoxButtons.OK,
      System.Windows.Forms.MessageBoxIcon.Asterisk);
     CanSearchPrevious = false;
    }

    // Notify the hitlist that we've got results
    if (SearchFinished != null)
    {
     SearchFinished(hits, SearchFinishedEvents.End);
     SearchFinished(hits, SearchFinishedEvents.Start);
    }
    SetDefaultFocus();
   }
  }

  public bool CanSearchPrevious { get; private set; }

  /// <summary>
  /// The source index label is passed as both of the first two arguments. When no duplicates exist,
  /// an information message appears, but the empty list is still published.
  /// </summary>
  public void SearchHomonyms()
  {
   if (SearchStarted != null)
   {
    SearchStarted("Duplicates");
   }

   string index = _ActiveTermbase.Source.Label;

   TMO.Interop.IHomonyms homonyms = _ActiveTermbase.Termbase.GetHomonyms(index, index, _ActiveTermbase.Target.Label);

   if (homonyms.Count == 0)
   {
    GlobalServices.MessageService.ShowInformation(Context.Window.NativeWindow, PluginResources.Search_NoDuplicates);
   }

   TelemetryHelper.TrackAdvancedSearch("Duplicate Terms");

   // The existing list object is cleared and refilled rather than replaced, so any holder of the
   // earlier list sees the new contents.
   if (_SearchResults == null)
   {
    _SearchResults = new List<ITermHit>();
   }

   _SearchResults.Clear();
   foreach (TMO.Interop.IHomonym homonym in homonyms)
   {
    _SearchResults.Add(TermHit.FromHomonym(_ActiveTermbase.Id, homonym));
   }

   // Notify the hitlist that we've got results
   if (SearchFinished != null)
   {
    SearchFinished(_SearchResults, SearchFinishedEvents.End);
    SearchFinished(_SearchResults, SearchFinishedEvents.Start);
   }
   SetDefaultFocus();
  }

  /// <summary>
  /// AdHocSearch is true while this method's events are raised, so handlers can tell this search
  /// from a normal one.
  /// </summary>
  public void SearchIncomplete()
  {
   AdHocSearch = true;

   if (SearchStarted != null)
   {
    SearchStarted("Incomplete");
   }

   TMO.Interop.IIncompleteEntries entries = _ActiveTermbase.Termbase.IncompleteEntries;

   if (entries.Count == 0)
   {
    GlobalServices.MessageService.ShowInformation(Context.Window.NativeWindow, PluginResources.Search_NoIncompleteEntries);
   }

   TelemetryHelper.TrackAdvancedSearch("Ad Hoc Entries");

   if (_SearchResults == null)
   {
    _SearchResults = new List<ITermHit>();
   }

   _SearchResults.Clear();
   string termbase = _ActiveTermbase.Id;
   // Each entry id becomes a hit tied to the active termbase id and its source index label.
   foreach (string id in entries)
   {
    _SearchResults.Add(TermHit.FromIncomplete(termbase, _ActiveTermbase.Source.Label, id));
   }

   // Notify the hitlist that we've got results
   if (SearchFinished != null)
   {
    SearchFinished(_SearchResults, SearchFinishedEvents.End);
    SearchFinished(_SearchResults, SearchFinishedEvents.Start);
   }
   SetDefaultFocus();

   AdHocSearch = false;
  }

  /// <summary>
  /// Finding the entry is left to SearchId handlers; this method only raises the event, sets focus
  /// and records telemetry.
  /// </summary>
  public void SearchEntryId()
  {
   // Notify the hitlist that we've got results
   if (SearchId != null)
   {
    SearchId();
   }
   SetDefaultFocus();

   TelemetryHelper.TrackAdvancedSearch("Go To Entry Number");
  }

  /// <summary>
  /// Implemented explicitly, so it can be called only through ITermbaseService. Unlike the other
  /// searches, it does not set focus.
  /// </summary>
  void ITermbaseService.SearchEntryText()
  {
   // Notify the hitlist that we've got results
   if (SearchText != null)
   {
    SearchText();
   }
  }

  /// <summary>
  /// Results are cleared because they came from the old indices. The source and target are stored
  /// before the event, so handlers see the new pair.
  /// </summary>
  public void SetIndices(TMO.Interop.IIndex source, TMO.Interop.IIndex target)
  {
   if (_Busy)
   {
    return;
   }

   _Busy = true;

   // Set source language
   _ActiveTermbase.Source = source;
   _ActiveTermbase.Target = target;

   // Need to re-search these indices
   _SearchResults = null;

   if (IndicesChanged != null)
   {
    IndicesChanged(source, target);
   }

   _Busy = false;
  }

  /// <summary>
  /// If the connection check fails, the layout stays as it was and no event is raised.
  /// </summary>
  public void SetLayout(TMO.Interop.ILayoutDefinition layout)
  {
   if (TermbaseUtilities.CheckTermbaseConnection(_ActiveTermbase.Information, true))
   {
    // Set the new termbase layout
    _ActiveTermbase.Layout = layout;

    if (LayoutChanged != null)
    {
     LayoutChanged(layout);
    }
   }
  }
 
  /// <summary>
  /// A null filter is recorded as "(no filter)". A server exception from the assignment or from a
  /// handler shows the disconnection error instead, and the telemetry call is skipped.
  /// </summary>
  public void SetFilter(TMO.Interop.IFilterDefinition filter)
  {
   try
   {
    _ActiveTermbase.Filter = filter;

    if (FilterChanged != null)
    {
     FilterChanged(filter);
    }

    TelemetryHelper.TrackSimpleEvent("Filter", new List<string>
    {
     "FilterName", filter == null ? "(no filter)" : filter.Name
    });
   }
   catch (TermbaseServerException)
   {
    TermbaseUtilities.ShowDisconnectedTermbaseError();
   }
  }

  public void SetFilterMode(bool highlightMatches)
  {
   _ActiveTermbase.FilterHighlight = highlightMatches;

   if (FilterModeChanged != null)
   {
    FilterModeChanged(highlightMatches);
   }
  }

  public void SetInputModel(TMO.Interop.IInputModelDefinition inputModel)
  {
   if (TermbaseUtilities.CheckTermbaseConnection(_ActiveTermbase.Information, true))
   {
    // Set the new termbase inputModel
    _ActiveTermbase.InputModel = inputModel;

    if (InputModelChanged != null)
    {
     InputModelChanged(inputModel);
    }
   }
  }

  public void NextEntryInBrowseList(bool useFilter)
  {
   if (NextEntry != null)
   {
    NextEntry(useFilter);
   }
   SetDefaultFocus();
  }

  public void PreviousEntryInBrowseList(bool useFilter)
  {
   if (PreviousEntry != null)
   {
    PreviousEntry(useFilter);
   }
   SetDefaultFocus();
  }

  public void SetDefaultFocus()
  {
   if (DefaultFocus != null)
   {
    DefaultFocus();
   }
  }

  public void GotoSearchField()
  {
   if (SearchFieldActivate != null)
   {
    SearchFieldActivate();
   }
  }

  public void SaveSearch()
  {
   if (SearchSave != null)
   {
    SearchSave();
   }
  }

  /// <summary>
  /// Only the open list is searched. The match on Id ignores case, the first match is returned, and
  /// null is returned when nothing matches.
  /// </summary>
  public TermbaseStatus GetTermbaseStatus(string termbase)
  {
   foreach (TermbaseStatus t in _Termbases)
   {
    if (t.Id.Equals(termbase, System.StringComparison.CurrentCultureIgnoreCase))
    {
     return t;
    }
   }
   return null;
  }

  /// <summary>
  /// Notifies listeners that the termbase selection dialog has been opened.
  /// </summary>
  public void NotifySelectionDialogPostOpen()
  {
   if (SelectionDialogPostOpen != null)
   {
    SelectionDialogPostOpen();
   }
  }
  #region Implementation
  /// <summary>
  /// The handler is attached only when the service is first fetched, so repeated activations do not
  /// attach it twice.
  /// </summary>
  private void InitTermService()
  {
   if (_TermService == null)
   {
    _TermService = Context.GetService<ITermService>();
    _TermService.EditDelete += new EditDeleteHandler(_TermService_EditDelete);
   }
  }

  /// <summary>
  /// A null status counts as valid. Otherwise the connector is asked for the id, and reading
  /// Connector may create the connector.
  /// </summary>
  public bool IsTermbaseValid(TermbaseStatus termbase)
  {
   if (termbase == null)
   {
    return true;
   }

   ITermbaseInfo info = Connector.GetTermbase(termbase.Id);

   return info != null;
  }

  /// <summary>
  /// Callback from the TermService to keep our current list up to date with searche results.
  /// </summary>
  private void _TermService_EditDelete(int pass)
  {
   // Only pass 1 changes the list; every other pass is ignored.
   if (1 != pass)
   {
    return;
   }

   if (_SearchResults == null)
   {
    return;
   }

   // Find the term to remove...
   ITermHit found = null;
   // A hit matches only when both its id and its termbase equal the active term's, and only the
   // first match is removed.
   foreach (ITermHit hit in _SearchResults)
   {
    if ((_TermService.ActiveTerm.Id == hit.Id) &&
      (_TermService.ActiveTerm.Termbase == hit.Termbase))
    {
     found = hit;
     break;
    }
   }

   if (found != null)
   {
    _SearchResults.Remove(found);
   }
  }

  /// <summary>
  /// The flag is set before the base stop runs, so code that checks ShuttingDown during shutdown
  /// sees true.
  /// </summary>
  protected override void OnStop()
  {
   _ShuttingDown = true;
   base.OnStop();

   // clean up the termbase conector.
   if (_Connector != null)
   {
    _Connector.Dispose();
   }
  }

  // Moves existing files with the same name as the new termbase out of the way
  private static List<FileInfo> BackupExistingFiles(string location)
  {
   // The last extension is removed from the file name, and each of the three listed extensions is
   // added back in the same folder. For example, "Glossary.v2.xyz" gives "Glossary.v2" plus each
   // extension. Each file found is renamed by adding a fixed suffix. The returned list keeps the
   // original names, which CleanBackupFiles and RestoreBackupFiles use to rebuild the suffixed
   // names.
   List<FileInfo> fileInfos = new List<FileInfo>();

   // Backup the existing termbase to be out of the way just in case
   FileInfo info = new FileInfo(location);

   string fileName = info.Name;
   // A name without a dot is used whole.
   if (-1 != fileName.LastIndexOf('.'))
   {
    fileName = fileName.Substring(0, fileName.LastIndexOf('.'));
   }
   string[] ourExtensions = { "sdltb", "ldb", "mdb" };

   List<FileInfo> ourBackups = new List<FileInfo>();

   DirectoryInfo directory = info.Directory;

   // Backup up all the files with the same name as the data we could have created
   foreach (string extension in ourExtensions)
   {
    string pattern = fileName + "." + extension;

    FileInfo[] files = directory.GetFiles(pattern);
    ourBackups.AddRange(files);
   }

   foreach (FileInfo fi in ourBackups)
   {
    fileInfos.Add(fi);

    // Add the new string to the filename.
    File.Move(fi.FullName, fi.FullName + ".overwitebackup");
   }
   return fileInfos;
  }

  /// <summary>
  /// Deletes the suffixed copies, which CreateTermbase does only after creation has succeeded.
  /// </summary>
  private static void CleanBackupFiles(IEnumerable<FileInfo> files)
  {
   foreach (FileInfo fi in files)
   {
    File.Delete(fi.FullName + ".overwitebackup");
   }
  }

  /// <summary>
  /// Renames each suffixed copy back to its original name, undoing BackupExistingFiles.
  /// </summary>
  private static void RestoreBackupFiles(IEnumerable<FileInfo> files)
  {
   foreach (FileInfo fi in files)
   {
    File.Move(fi.FullName + ".overwitebackup", fi.FullName);
   }
  }

  /// <summary>
  /// Only Search sets CanSearchNext to true again; SearchNext and SearchPrevious re-enable each
  /// other.
  /// </summary>
  private void ResetSearchNextPrevious()
  {
   CanSearchPrevious = false;
   CanSearchNext = false;
  }
  #endregion Implementation
 }
}
