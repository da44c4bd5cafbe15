using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Client.HtmlHelpAccess;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Settings;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.Studio.Editor.Actions;
using Garletor.MultiTerm.Studio.Editor.Ribbons;
using Garletor.MultiTerm.Studio.Editor.ViewParts;
using CommandLine = Garletor.MultiTerm.Studio.Editor.CommandLine.OpenTermbaseCommandLineProcessor;
using Garletor.MultiTerm.TMO.Interop;
using Timer = System.Windows.Forms.Timer;

namespace Garletor.MultiTerm.Studio.Editor
{
	[View(
		Id = "MultiTerm.Studio.EditorView",
		Name = "EditorView_Name",
		Description = "EditorView_Description",
		Icon = "EditorView_Icon",
		ShortCut = Keys.Alt | Keys.Shift | Keys.T
	)]
	internal class EditorView : AbstractDockingViewEx
	{
		#region Fields
		private readonly List<ViewPartReference<TermViewPart>> _TermWindows = new List<ViewPartReference<TermViewPart>>();
		private Timer _Timer;
		private readonly IDictionary<string, string> _ViewMappings = new Dictionary<string, string>();
		private int _ActiveTermWindow = -1;
		private bool _UIInitialised;
		#endregion

		#region Protected Methods
		protected override void OnInit(IViewSite site, ISettingsGroup preferences)
		{
			base.OnInit(site, preferences);

			base.ViewSite.Window.Title = PluginResources.Application_Name;
			base.ViewSite.Window.ExplicitRefresh += ExplicitRefresh;

			// make sure we have a reference to it
			MultiTermServices.ServiceContext = base.ViewSite.Window.ServiceContext;
			
			base.ViewPartRemoved += EditorView_ViewPartRemoved;
			base.ViewPartActivated += EditorView_ViewPartActivated;

			// register for the important events
			MultiTermServices.TermbaseService.SearchStarted += _TermbaseService_SearchStarted;
			MultiTermServices.TermbaseService.SearchFinished += _TermbaseService_SearchFinished;
			MultiTermServices.TermbaseService.TermbaseClosed += _TermbaseService_TermbaseClosed;
			MultiTermServices.TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;

			MultiTermServices.TermService.OpenTermWindow += _TermService_OpenTermWindow;
			MultiTermServices.TermService.NextTermWindow += _TermService_NextTermWindow;
			MultiTermServices.TermService.PreviousTermWindow += _TermService_PreviousTermWindow;
			MultiTermServices.TermService.TermWindowClose += _TermService_TermWindowClose;
			MultiTermServices.TermService.TermWindowsClose += _TermService_TermWindowsClose;
			MultiTermServices.TermService.AllTermWindowsClose += _TermService_AllTermWindowsClose;
			MultiTermServices.TermService.InvalidWindowsClose += _TermService_InvalidWindowsClose;

			MultiTermServices.TermService.EditCancel += _TermService_EditCancel;
			MultiTermServices.TermService.EditSave += _TermService_EditSave;
			MultiTermServices.TermService.EditDelete += _TermService_EditDelete;

			// register settings events
			MultiTermServices.SettingsService.RegisterEvents();
			Desktop.Platform.Services.GlobalServices.UserSettingsService.CurrentUserProfileChanged += UserSettingsService_CurrentUserProfileChanged;

			CreateApplicationMenu();
			CreateRibbons();

			// set up the status bar lock indicator
			if (base.ViewSite.CommandBars.StatusBar["locked"] == null)
			{
				ICommandBarLabel oStatusLabel = base.ViewSite.CommandBars.StatusBar.CreateCommandBarLabel("locked");
				oStatusLabel.Icon = ResourceLibrary.GetIcon("Entry_Locked_Icon");
				oStatusLabel.ToolTipText = ResourceLibrary.GetString("Entry_Locked_Tooltip");
				oStatusLabel.Visible = false;
				base.ViewSite.CommandBars.StatusBar.Add(oStatusLabel);
			}

			CultureUtilities.AddDrarovexLanguageKeys();
			CultureUtilities.SwitchDrarovexLanguage(Desktop.Platform.Services.GlobalServices.ResourceService.UILanguage);

			InitialiseHelpLocation();

			// ensure exists so tb open dialog has somewhere to go if terms dir deleted
			FileUtilities.CreateTermbaseDirectory();
		}
		#endregion
		
		#region Termbase Watcher Event Handlers
		private void UserSettingsService_CurrentUserProfileChanged(object sender, EventArgs e)
		{
			Refresh();
		}
		#endregion

		#region Private Static Methods
		private static void InitialiseHelpLocation()
		{
			WebHelpAccess webHelp = new WebHelpAccess();
		}
		#endregion

		#region Protected Methods (cont)
		protected override void OnInitControl()
		{
			base.OnInitControl();
			// handle any incoming termbase command-line argument
			if (CommandLine.OpenTermbaseCommandLineProcessor.GetTermbaseCommandLine(ViewSite.Studio.CommandLineArguments) != null)
			{
				SessionUtilities.DoneInitialTermbaseLoad = true;
			}

			RestoreSession();
		}

		public override void Refresh()
		{
			try
			{
				// IsRefreshing stays set while the base refresh runs and invalid tabs are closed,
				// and the finally block clears it even if either step throws.
				MultiTermServices.TermbaseService.IsRefreshing = true;
				base.Refresh();
				// if anything is invalidated because of changes add and remove from the list of TermWindows
				CloseInvalidTermWindows();
			}
			finally
			{
				MultiTermServices.TermbaseService.IsRefreshing = false;
			}
		}
		#endregion

		#region Private Methods
		private void RestoreSession()
		{
			// if the initial termbase hasn't been loaded load it
			if (!SessionUtilities.DoneInitialTermbaseLoad)
			{
				LoadTermbases();
			}

			// reopen last opened tabs
			SessionUtilities.RestoreStudioSession();
			Refresh();
		}

		private void ExplicitRefresh(object sender, EventArgs e)
		{
			// check if i have been refreshed while in the active window if not
			// resore any session information associated with this RelocatableWindow
			if (ViewSite.Studio.ActiveWindow.ActiveView.View == this)
			{
				// if the restore file exists then remove any open termbases
				// and call the restore session in case the termbase list has been changed
				if (MultiTermServices.TermbaseService.Connector.Termbases.Count > 0)
				{
					SessionUtilities.RestoreSessionTermbases();
				}

				RestoreSession();
			}
		}

		private void CloseInvalidTermWindows()
		{
			// close any open windows for terms which no longer exist
			List<ViewPartReference<TermViewPart>> removeWindows = new List<ViewPartReference<TermViewPart>>();
			IList<ITermHit> terms = MultiTermServices.TermService.OpenTerms;
			bool noTermFound = false;

			// scan the termhits first, if we don't find the open window through the openterms
			// but termbases are no longer valid - something has gone really badly wrong
			foreach (ITermHit t in terms)
			{
				if (MultiTermServices.TermService.IsTermValid(t) == false)
				{
					string id = "";
					ViewPartReference<TermViewPart> tpr = FindTermViewPart(t, ref id, false);
					if (tpr != null && removeWindows.Contains(tpr) == false)
					{
						removeWindows.Add(tpr);
					}

					// An invalid open term with no tab of its own means the open-term list and the
					// tabs have drifted apart, which starts the broader scan below.
					if ((t == null) || (tpr == null))
					{
						noTermFound = true;
					}
				}
			}

			if (noTermFound)
			{
				foreach (ViewPartReference<TermViewPart> tpr in _TermWindows)
				{
					TermViewPart t = (TermViewPart)tpr.ViewPart;
					// In the broader scan a tab is closed only when it shows no term and its
					// viewer's termbase is no longer valid. IsRemoving is set so the edit-cancel
					// handler does not remove the same tab a second time.
					if ((t.Term == null) && (MultiTermServices.TermbaseService.IsTermbaseValid(t.TermViewer.ActiveTermbase) == false))
					{
						if (removeWindows.Contains(tpr) == false)
						{
							t.IsRemoving = true;
							removeWindows.Add(tpr);
						}
					}
				}
			}

			foreach (ViewPartReference<TermViewPart> vpr in removeWindows)
			{
				try
				{
					base.RemoveViewPart(vpr);
				}
				catch (Exception)
				{
					// we may be about to lose our windows, close everything down
					MultiTermServices.TermService.RequestCloseAllTermWindows();
				}
			}
		}

		private void LoadTermbases()
		{
			// ok, now we are asked to handle loading the starting termbase
			RestoreSessionSetting restoreSetting = SessionUtilities.ExecuteInitialTermbaseLoad();

			// if we are meant to load a termbase thats not openned already do it now
			if (restoreSetting == RestoreSessionSetting.Termbase)
			{
				TermbaseOpenAction openTb = new TermbaseOpenAction();
				openTb.ExecuteExternal(ViewSite.Window);
			}
		}
		
		private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
		{
			if (termbase == null)
			{
				base.ViewSite.Window.Title = ResourceLibrary.GetString("Application_Name");
			}
			else
			{
				base.ViewSite.Window.Title = ResourceLibrary.GetString("Application_Name") + " - " + termbase.Information.Name;

				//ensure the correct viewpart is displayed when a termbase is activated from outside MultiTerm's termbase viewpart
				base.ActiveViewPart = base.ViewParts["MultiTerm.Studio.BrowseViewPart"];
			}
			
			CloseInvalidTermWindows();
		}

		private void _TermService_EditCancel(int pass)
		{
			// Services raise these events in two passes; this view acts only on a pass other than
			// 1.
			if (pass == 1)
				return;

			// The active index may be -1 or past the end after tabs are removed, so it is checked
			// before use.
			if (_ActiveTermWindow >= _TermWindows.Count || _ActiveTermWindow < 0 || _TermWindows.Count == 0)
			{
				return;
			}

			// reset the value if required
			TermViewPart viewPart = (TermViewPart)_TermWindows[_ActiveTermWindow].ViewPart;
			if (viewPart.Term == null && viewPart.IsRemoving == false)
			{
				RemoveViewPart(_TermWindows[_ActiveTermWindow]);
			}

			MultiTermServices.TermbaseService.SetDefaultFocus();
		}

		private void _TermService_EditSave(int pass)
		{
			if (pass == 1)
				return;

			// As in the cancel handler, the active index is checked before _TermWindows is indexed.
			if (_ActiveTermWindow >= _TermWindows.Count || _ActiveTermWindow < 0 || _TermWindows.Count == 0)
			{
				return;
			}

			TermViewPart viewPart = (TermViewPart)_TermWindows[_ActiveTermWindow].ViewPart;
			if (viewPart.Term != null)
			{
				string guid = _TermWindows[_ActiveTermWindow].Id;
				if (_ViewMappings.ContainsKey(guid))
				{
					// After a save the tab's mapping is updated to the term's current id, so later
					// lookups by id still find this tab.
					_ViewMappings[guid] = viewPart.Term.Id;
				}

				// re-display the tv control so that itll show the updated stuff
				MultiTermServices.TermService.RequestOpenTermWindow(viewPart.Term, false, true);
			}

			MultiTermServices.TermbaseService.SetDefaultFocus();
		}

		private void _TermService_EditDelete(int pass)
		{
			if (pass == 1)
				return;

			CloseInvalidTermWindows();
		}

		#endregion

		#region Public Methods
		public override void OnActivate()
		{
			base.OnActivate();

			// init the status bar
			Notify.InitStatusBar((ICommandBarLabel)base.ViewSite.CommandBars.StatusBar["statusmessage"]);

			// if there is an active termbase activate it
			TermbaseStatus activeTb = MultiTermServices.TermbaseService.ActiveTermbase;
			if (activeTb != null)
			{
				MultiTermServices.TermbaseService.ActivateTermbase(activeTb);
			}

			if (!_UIInitialised)
			{
				// The timer fires once, 200 ms after the first activation, to set default focus,
				// and then stops and disposes itself.
				_Timer = new Timer();
				_Timer.Interval = 200;
				_Timer.Tick += _Timer_Tick;
				_Timer.Start();
				_UIInitialised = true;
			}
			
			// update the title bar - couldnt update it before if 1) this was not the active view 2) as i was being
			// initialised, in this situation in case VO opened 2nd view i check the active view in on open to see if
			// it is a termbase viewer, in which case I init the UI at that point
			// furthermore if the app is in the background we should update the title bar so when it comes to foreground
			if (activeTb == null)
			{
				base.ViewSite.Window.Title = ResourceLibrary.GetString("Application_Name");
			}
			else
			{
				base.ViewSite.Window.Title = ResourceLibrary.GetString("Application_Name") + " - " + activeTb.Information.Name;
			}

			// create a new term view if i don't have one yet
			if (_TermWindows.Count == 0)
			{
				OpenTermWindow(null, true, false);
			}
		}

		private void _Timer_Tick(object sender, EventArgs e)
		{
			MultiTermServices.TermbaseService.SetDefaultFocus();

			_Timer.Stop();
			_Timer.Dispose();
		}
		#endregion

		#region Event Handlers
		private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
		{
			// on the second pass do nothing
			if (1 == pass)
				return;

			// close any open term windows which had this termbase as a source
			CloseInvalidTermWindows();

			if (_TermWindows.Count > 0)
			{
				// After a close, the first remaining tab's term is reopened so the term service
				// stays in step with the tabs that are left.
				MultiTermServices.TermService.RequestOpenTermWindow(((TermViewPart)_TermWindows[0].ViewPart).Term, false, true);

			}
			else
			{
				//close will have deleted all of the term windows so switch the title back to "MultiTerm"
				MultiTermServices.TermService.RequestOpenTermWindow(null, true, false);
				// With no tabs left, an empty tab is requested and the view title is cleared.
				base.ViewSite.ViewTitle = "";
			}

			StoreOpenTerms();

			//ensure the correct viewpart is displayed when a Termbase is closed from outside MultiTerm's termbase viewpart
			base.ActiveViewPart = base.ViewParts["MultiTerm.Studio.TermbasesViewPart"];
		}

		/// <summary>
		/// This method manages the linkage between query termviewpart +  termviewer
		/// because the termviewer is a layer on top of the termviewpart it cannot
		/// possibly know in advance when a different termviewpart has been switched
		/// to or is the active one receiving commands.
		/// </summary>
		private void EditorView_ViewPartActivated(IViewWithParts view, IViewPartReference viewPartReference)
		{
			if (viewPartReference is ViewPartReference<TermViewPart>)
			{
				ViewPartReference<TermViewPart> tpr = (ViewPartReference<TermViewPart>)viewPartReference;

				//set the activeTermview at the point of activation to ensure the correct TermViewer is activated
				MultiTermServices.TermService.ActiveTermView = ((TermViewPart)viewPartReference.ViewPart).TermViewer.Id;

				// The index comes from matching the reference's Id, and it is -1 if the part is
				// not in _TermWindows.
				_ActiveTermWindow = FindTermWindow(tpr);

				MultiTermServices.TermService.RequestOpenTermWindow(((TermViewPart)viewPartReference.ViewPart).Term, false);
			}
		}

		private void _TermService_PreviousTermWindow()
		{
			_TermService_SelectTermWindow(_ActiveTermWindow - 1);
		}

		private void _TermService_NextTermWindow()
		{
			_TermService_SelectTermWindow(_ActiveTermWindow + 1);
		}

		private void _TermService_LastTermWindow()
		{
			_TermService_SelectTermWindow(_TermWindows.Count - 1);
		}

		private void _TermService_SelectTermWindow(int termWindow)
		{
			if (_TermWindows == null || _TermWindows.Count == 0)
			{
				return;
			}

			// Wraps around at both ends. With 3 tabs, asking for 3 selects 0 and asking for -1
			// selects 2. That is how the next and previous commands cycle through the tabs.
			_ActiveTermWindow = termWindow;

			if (_ActiveTermWindow >= _TermWindows.Count)
			{
				_ActiveTermWindow = 0;
			}

			if (_ActiveTermWindow < 0)
			{
				_ActiveTermWindow = _TermWindows.Count - 1;
			}

			// activate the term view control hosted in the view part
			base.ActiveViewPart = _TermWindows[_ActiveTermWindow];
			// store which was the last term window for when we reopen the editor
			MultiTermServices.TermService.ActiveTermView = ((TermViewPart)_TermWindows[_ActiveTermWindow].ViewPart).TermViewer.Id;
		}

		private void _TermService_AllTermWindowsClose()
		{
			// Runs from the last tab to the first so that each removal from _TermWindows leaves
			// the lower indexes unchanged.
			for (int ii = _TermWindows.Count - 1; ii >= 0; ii--)
			{
				ViewPartReference<TermViewPart> termReference = _TermWindows[ii];
				try
				{
					this.RemoveViewPart(termReference);
				}
				catch
				{
					// we're in the middle of closing down, and all of this happens in the main UI thread,
					// we may get an error (the odd error is thrown say on second time cannot find control).

					// also clear all the other stuff just to be sure that we don't get a spurious lock
					//comparing the counts doesnt work because the error trapping bypasses the count decrement so use the fact
					//we still have items in the terms list
					if (MultiTermServices.TermService.OpenTerms.Count > 0)
					{
						_TermWindows.Clear();
						MultiTermServices.TermService.OpenTerms.Clear();
					}

					// assume everything has been shutdown otherwise
					break;
				}
			}
		}

		private void _TermService_TermWindowsClose(string termbase, ref bool cancel)
		{
			cancel = false;
			if (string.IsNullOrEmpty(termbase))
				return; 

			int count = _TermWindows.Count;

			// step in reverse order so it doesn't affect indexes in the loop
			for (int ii = _TermWindows.Count - 1; ii >= 0; ii--)
			{
				_TermService_SelectTermWindow(ii);
				ViewPartReference<TermViewPart> tpr = _TermWindows[_ActiveTermWindow];
				TermViewPart tvp = ((TermViewPart)tpr.ViewPart);
				if (tvp.Term == null || termbase.Equals(tvp.Term.Termbase))
				{
					RemoveViewPart(tpr);
					// The count is decremented only for the tabs this loop asked to remove. If a
					// removal leaves the tab in _TermWindows, the counts differ and cancel is set
					// to true.
					count--;
				}
			}

			//if i havent been able to remove all of the windows cancel their removal
			cancel = !(count == _TermWindows.Count);
		}

		private void _TermService_TermWindowClose()
		{
			ViewPartReference<TermViewPart> tpr = _TermWindows[_ActiveTermWindow];
				
			RemoveViewPart(tpr);
		}

		private void _TermService_InvalidWindowsClose()
		{
			CloseInvalidTermWindows();
		}

		private void EditorView_ViewPartRemoved(IViewWithParts view, IViewPartReference viewPartReference)
		{
			ViewPartReference<TermViewPart> tpr = (ViewPartReference<TermViewPart>)viewPartReference;

			// if the removed window is lower than the active one make sure the active window is decremented
			for (int ii = 0; ii < _ActiveTermWindow; ii++)
			{
				if (_TermWindows[ii] == tpr)
				{
					_ActiveTermWindow--;
					break;
				}
			}

			// This handler casts every removed part to a term view part reference, so any other
			// part removed from this view would throw here.
			_TermWindows.Remove((ViewPartReference<TermViewPart>)viewPartReference);

			// The tab's guid is the key in _ViewMappings, so its term mapping is dropped together
			// with the tab. A stale key would let FindTermViewPart return a guid that has no tab.
			_ViewMappings.Remove(viewPartReference.Id);

			// the last view is gone shut down
			if (_TermWindows.Count == 0)
			{
				// With no tabs left the active term is cleared first, then listeners are told that
				// every term window is gone.
				MultiTermServices.TermService.ActivateTerm(null);
				// let everyone know
				MultiTermServices.TermService.TermWindowsClosed();
			}

			StoreOpenTerms();
		}

		private void _TermbaseService_SearchStarted(string pattern)
		{
			Notify.PersistentMessage(PluginResources.Status_Searching);

			if (tSearchMode.smSearchStart == MultiTermServices.TermbaseService.SearchMode)
			{
				if (pattern.Length < 3)
				{
					if (pattern.Length > 0)
					{
						// A pattern shorter than 3 whose first character has a code below 255
						// shows the short-pattern warning. A longer first code does not, and
						// neither does an empty pattern here beyond the warning.
						int c = pattern[0];
						if (c < 255)
						{
							Notify.TemporaryMessage(PluginResources.Status_ShortPatternWarning, 2500);
							return;
						}
					}
					else
					{
						Notify.TemporaryMessage(PluginResources.Status_ShortPatternWarning, 2500);
					}
				}
			}
		}

		private void _TermbaseService_SearchFinished(List<ITermHit> hits, int pass)
		{
            //break into the 2 parts of the routine, display what we have so it doesnt look as if we are hung and start the second part async
			if (pass == 1)
				return;
			
            //on the second part we recieve the searchresults so should be ready to display them, 
			//only thing guarrenteed at this point is that the search is complete, so move the user off the active search filterview
			//onto the hitlist
			base.ActiveViewPart = base.ViewParts["MultiTerm.Studio.HitlistViewPart"];

			// The searching message is cleared only if it is still the one showing, so a newer
			// message is left in place.
			if (Notify.CurrentMessage == PluginResources.Status_Searching)
				Notify.Message("");
			Notify.PersistentMessage(null);

			// Same short-pattern rule as at search start. A short pattern whose first character
			// has a code of 255 or more falls through to the no-match message when nothing is
			// found.
			if (tSearchMode.smSearchStart == MultiTermServices.TermbaseService.SearchMode && MultiTermServices.TermbaseService.SearchTerm.Length < 3)
			{
				if (MultiTermServices.TermbaseService.SearchTerm.Length > 0)
				{
					int c = MultiTermServices.TermbaseService.SearchTerm[0];
					if (c < 255)
					{
						Notify.TemporaryMessage(PluginResources.Status_ShortPatternWarning, 2500);
						return;
					}

					if (hits.Count == 0)
					{
						Notify.TemporaryMessage(ResourceLibrary.GetString("Search_NoMatch"));
						return;
					}
				}
				else
				{
					Notify.TemporaryMessage(PluginResources.Status_ShortPatternWarning, 2500);
					return;
				}
			}
			else if (hits.Count == 0)
			{
				Notify.TemporaryMessage(ResourceLibrary.GetString("Search_NoMatch"));
			}
		}

		private void _TermService_OpenTermWindow(ITermHit term, bool newWindow, bool addToHistory)
		{
			OpenTermWindow(term, newWindow, addToHistory);
		}
		#endregion

		#region Private methods (cont'd)
		private void OpenTermWindow(ITermHit termHit, bool newWindow, bool addToHistory)
		{
			// Opening a real term stops here when the active termbase connection check fails. A
			// null hit, which is an empty tab, skips the check.
			if (termHit != null && (!TermbaseUtilities.CheckTermbaseConnection(MultiTermServices.TermbaseService.ActiveTermbase, true)))
			{
				return;
			}

			// termhit is null, because we finished the st search on the termbaseview
			string termId = "";
			if (termHit != null)
			{
				termId = termHit.Id;
			}

			string termPartGuid = "";
			ViewPartReference<TermViewPart> currentTermPart = FindTermViewPart(termHit, ref termPartGuid, true);

			if (currentTermPart != null && termHit != null)
			{
				try
				{
					//supress refresh because we are going to refresh again after activation
					MultiTermServices.TermService.SupressRefresh = true;
					//active the term control in the active viewpart if i have one first
					base.ActiveViewPart = currentTermPart;
					MultiTermServices.TermService.SupressRefresh = false;
					MultiTermServices.TermService.ActivateTerm(termHit, addToHistory);
				}
				catch (Exception)
				{
					//we may be about to lose our windows, close everything down
					try
					{
						// If activating the existing tab throws, it is dropped from both lists and
						// the code falls through to open a new tab for the term.
						if (_TermWindows.Contains(currentTermPart))
							_TermWindows.Remove(currentTermPart);

						if (_ViewMappings.ContainsKey(termPartGuid))
							_ViewMappings.Remove(termPartGuid);

						newWindow = true;
						currentTermPart = null;

						MultiTermServices.TermService.RequestCloseAllTermWindows();
					}
					catch
					{ }
				}
				finally
				{
					MultiTermServices.TermService.SupressRefresh = false;
				}
			}

			// otherwise activate as necessary
			if (null == currentTermPart)
			{
				// open a new one or use the most recent one
				bool hasActiveTermViewer = false;
				if (termHit != null)
				{
					// close empty windows unless new window set by user action or plugin-code
					if (_ActiveTermWindow >= 0 && _ActiveTermWindow < _TermWindows.Count)
					{
						hasActiveTermViewer = ((TermViewPart)_TermWindows[_ActiveTermWindow].ViewPart).TermViewer.EditorActive;
					}

				}
				//else don't close empty tv windows
				if (_TermWindows.Count == 0 || newWindow || hasActiveTermViewer == true)
				{
					// add the part and select it
					termPartGuid = Guid.NewGuid().ToString();
					currentTermPart = new ViewPartReference<TermViewPart>(termPartGuid);

					// save the part
					_ViewMappings.Add(termPartGuid, termId);
					_TermWindows.Add(currentTermPart);
					base.AddViewPart(currentTermPart);
					base.ActiveViewPart = currentTermPart;

				}
				else if (string.IsNullOrEmpty(termPartGuid))
				{
					termPartGuid = MultiTermServices.TermService.ActiveTermView;
				}
				MultiTermServices.TermService.ActivateTerm(termHit, addToHistory);
			}

			// if this wasnt a new window replace the mapping
			if (string.IsNullOrEmpty(termPartGuid) == false)
			{
				_ViewMappings[termPartGuid] = termId;
			}

			// if the term is being edited update the lock status bar
			IEntry entry = MultiTermServices.TermService.ActiveEntry;
			ICommandBarLabel status = (ICommandBarLabel)base.ViewSite.CommandBars.StatusBar["locked"];
			// The lock label is shown only for an entry locked by someone, with the locker's name
			// and the lock date.
			status.Visible = entry != null && EntryUtilities.GetEntryLockedBy(entry) != null;
			if (status.Visible)
			{
				status.Text = ResourceLibrary.GetString("Entry_Locked_By") + " " + EntryUtilities.GetEntryLockedBy(entry) + " " + ResourceLibrary.GetString("Entry_Locked_Since") + " " + entry.LockedDate.ToString();
				status.Visible = true;

			}

			base.ViewSite.CommandBars.StatusBar.UpdateCommandBar(true);
			// Each change to the tabs is copied into TermService.OpenTerms in tab order, and
			// listeners are told.
			StoreOpenTerms();
		}

		private ViewPartReference<TermViewPart> FindTermViewPart(ITermHit termHit, ref string termPartGuid, bool reuseEmpty)
		{
			// A null hit with reuseEmpty false returns null and leaves the guid untouched. With
			// reuseEmpty true an empty id matches no mapping, so the caller's guid is used as it
			// was passed in.
			if (reuseEmpty == false && termHit == null)
			{
				return null;
			}

			ViewPartReference<TermViewPart> currentTermPart = null;
			string tid = "";

			if (termHit != null)
			{
				tid = termHit.Id;
			}

			foreach (var kvp in _ViewMappings)
			{
				// The first mapping whose value is this term id wins, so each term is expected to
				// appear in at most one tab.
				if (kvp.Value == tid && string.IsNullOrEmpty(tid) == false)
				{
					termPartGuid = kvp.Key;
					break;
				}
			}

			if (string.IsNullOrEmpty(termPartGuid) == false)
			{
				// find the assigned part
				foreach (ViewPartReference<TermViewPart> tpr in _TermWindows)
				{
					if (tpr.Id == termPartGuid)
					{
						currentTermPart = tpr;
						break;
					}
				}
			}

			return currentTermPart;
		}

		private int FindTermWindow(IViewPartReference viewPartReference)
		{
			// find the index in the list that matches this viewPartReference
			for (int ii = 0; ii < _TermWindows.Count; ii++)
			{
				if (_TermWindows[ii].Id == viewPartReference.Id)
				{
					return ii;
				}
			}
			return -1;
		}

		private void CreateApplicationMenu()
		{
			IRibbonApplicationMenu menu = base.ViewSite.CommandBars.RibbonApplicationMenu;
			menu.InsertBefore("MultiTerm.Studio.FileMenu_New", "MultiTerm.Studio.TermbaseCloseAction");
		}

		private void CreateRibbons()
		{
			IRibbonTab rt = base.ViewSite.CommandBars.Ribbon.FindRibbonTabByPath("viewRibbon");

			// add the zoom buttons onto the View|Ribbon
			IRibbonGroup rg = rt.CreateRibbonGroup("MultiTerm.Studio.ZoomRibbonGroup", PluginResources.ZoomRibbonGroup);
			rt.Add(rg);

			// Home Ribbon
			IRibbonTab homeTab = base.ViewSite.CommandBars.Ribbon.FindRibbonTabByPath("MultiTerm.Studio.HomeRibbon");
			DisplayRibbon display = new DisplayRibbon(homeTab, MultiTermServices.CatalogueService, MultiTermServices.TermbaseService, MultiTermServices.TermService);
			SearchRibbon search = new SearchRibbon(homeTab, MultiTermServices.CatalogueService, MultiTermServices.TermbaseService);
			EditRibbon edit = new EditRibbon(homeTab, MultiTermServices.CatalogueService, MultiTermServices.TermbaseService);

			display.AddTermbaseActionsGroup();
			display.AddLanguagesGroup();
			
			search.AddSearchGroup();
			search.AddFilterGroup();
			
			edit.AddEditingGroup();
			edit.AddTaskGroup();
			edit.AddInputModelGroup();

			display.AddDisplayGroup();

			CreateNavigationGroup(homeTab);
		}

		private static void CreateNavigationGroup(IRibbonTab homeTab)
		{
			// Navigation Group
			IRibbonGroup navGroup = homeTab.CreateRibbonGroup("navigationRibbonGroup", PluginResources.NavigationRibbonGroup);

			// need a custom layout for the navigation group
			navGroup.LayoutDirection = LayoutDirection.TwoRows;

			navGroup.Add("MultiTerm.Studio.PreviousEntryAction");
			navGroup.Add("MultiTerm.Studio.PreviousFilteredAction");
			navGroup.Add("MultiTerm.Studio.PreviousTabAction");
			navGroup.Add("MultiTerm.Studio.NextTabAction");
			navGroup.Add("MultiTerm.Studio.NextEntryAction");
			navGroup.Add("MultiTerm.Studio.NextFilteredAction");
			navGroup.Add("MultiTerm.Studio.PreviousTermAction");
			navGroup.Add("MultiTerm.Studio.NextTermAction");

			// clear the item texts so the group shows icons only
			foreach (ICommandBarItem navItem in navGroup.Items)
			{
				ICommandBarAction navItemAction = navItem as ICommandBarAction;
				if (navItemAction != null)
				{
					navItemAction.Text = string.Empty;
				}
			}

			homeTab.Add(navGroup);
		}

		private void StoreOpenTerms()
		{
			MultiTermServices.TermService.OpenTerms.Clear();
			foreach (ViewPartReference<TermViewPart> vpr in _TermWindows)
			{
				MultiTermServices.TermService.OpenTerms.Add(((TermViewPart)vpr.ViewPart).Term);
			}

			MultiTermServices.TermService.TermWindowsChanged();
		}
		#endregion
	}
}
