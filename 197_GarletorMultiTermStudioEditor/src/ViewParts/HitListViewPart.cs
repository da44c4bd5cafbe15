/*
 * Shows the termbase hits found for the current segment in a docked hit list, and keeps that list
 * in step with termbase service events. The constructor connects the list control and its click
 * events. OnInit subscribes to settings, search, activation, close, index and delete events, and
 * creates the context menu, so the right-click handler needs OnInit to have run. Hits arrive
 * directly through the search-finished handler, or they are read again by Refresh, which the other
 * events call. Both paths end in AddHitsToList, which clears the control before adding. The
 * _IsSearching flag is set when a search starts and cleared when it finishes, and while it is set
 * Refresh keeps no hits.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.Terminology.UI;
using Garletor.MultiTerm.Client.UI.HitList;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Studio.Editor.ViewParts
{
	/// <summary>
	/// View part for listing terms for the active termbase which are found in the currently selected text segment
	/// </summary>
	[ViewPart(
			  Id = "MultiTerm.Studio.HitlistViewPart",
			  Name = "HitlistViewPart_Name",
			  Description = "HitlistViewPart_Description",
			  Icon = "Hitlist_Icon",
			  TargetViewId = "MultiTerm.Studio.EditorView"
		  )]
	[DockingViewPartLayout(
							  DockedArea = DockedArea.Left | DockedArea.Right,
							  Visible = true,
							  PreferredGroupStyle = DockingGroupStyle.Tabbed,
							  PreferredHeight = 200,
							  PreferredLocation = DockedLocation.DockedBottom,
							  InsertAfter = "MultiTerm.Studio.BrowseViewPart"
						  )]
	internal class HitlistViewPart : GenericViewPart
	{
		#region Private Members

		/// <summary>
		/// Created in OnInit and refilled on each right-click, so it is null before OnInit runs.
		/// </summary>
		private IContextMenu _HitlistContextMenu;
		private readonly HitList _List = new HitList();
		/// <summary>
		/// True between SearchStarted and SearchFinished. While it is set, the filter in Refresh
		/// rejects every hit.
		/// </summary>
		private bool _IsSearching;
		#endregion

		#region Constructors

		public HitlistViewPart()
		{
			// The hit list is the control that the base view part hosts.
			_Control = _List;
			_List.Settings = MultiTermServices.SettingsService.HitListSettings;
			_List.RightClick += _List_RightClick;
			_List.OpenWindowRequest += _List_OpenWindowRequest;
		}
		#endregion

		#region List event handlers

		private void TermbaseService_SearchStarted(string pattern)
		{
			_IsSearching = true;
		}

		private void _List_RightClick(ITermHit hit)
		{
			// The setup action is always offered. The edit actions are added only when a hit was
			// under the click, and that hit is made the active term first so the actions work on
			// it.
			_HitlistContextMenu.Clear();
			_HitlistContextMenu.Add("MultiTerm.Studio.SetupHitlistAction");
			if (hit != null)
			{
				MultiTermServices.TermService.ActivateTerm(hit);
				_HitlistContextMenu.Add("MultiTerm.EditStartAction");
				_HitlistContextMenu.Add("MultiTerm.EditAddCopyAction");
				_HitlistContextMenu.Add("MultiTerm.EditDeleteAction");
			}

			_HitlistContextMenu.Show();
		}

		void _List_OpenWindowRequest(ITermHit term, bool newWindow)
		{
			MultiTermServices.TermService.RequestOpenTermWindow(term, newWindow);
		}
		#endregion

		#region Tool Window Events

		protected override void OnInit(IViewPartSite site, Garletor.Core.Settings.ISettingsGroup preferences)
		{
			base.OnInit(site, preferences);
			MultiTermServices.SettingsService.HitListSettingsChanged += _SettingsService_HitListSettingsChanged;
			MultiTermServices.TermbaseService.SearchStarted += TermbaseService_SearchStarted;
			MultiTermServices.TermbaseService.SearchFinished += _TermbaseService_SearchFinished;
			MultiTermServices.TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;
			MultiTermServices.TermbaseService.TermbaseClosed += _TermbaseService_TermbaseClosed;
			MultiTermServices.TermbaseService.IndicesChanged += _TermbaseService_IndicesChanged;
			MultiTermServices.TermService.EditDelete += TermService_EditDelete;

			_HitlistContextMenu = ViewPartSite.CommandBars.CreateContextMenu("MultiTerm.Studio.HitlistContextMenu");


			if (MultiTermServices.TermbaseService.ActiveTermbase != null)
			{
				_List.TargetLanguage = MultiTermServices.TermbaseService.ActiveTermbase.Target.Label;
				_List.TargetLocale = MultiTermServices.TermbaseService.ActiveTermbase.Target.Locale;
				_List.SourceLanguage = MultiTermServices.TermbaseService.ActiveTermbase.Source.Label;
				_List.SourceLocale = MultiTermServices.TermbaseService.ActiveTermbase.Source.Locale;
			}
		}

		void TermService_EditDelete(int pass)
		{
			// Pass 1 is ignored, and only a later pass refreshes. The termbase-closed handler
			// follows the same pattern.
			if (pass == 1)
				return;

			Refresh();
		}

		private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
		{
			if (MultiTermServices.TermbaseService.ActiveTermbase != null)
			{
				// Labels and locales are taken from the newly active termbase before Refresh, so
				// reloaded hits show under the right languages.
				_List.TargetLanguage = MultiTermServices.TermbaseService.ActiveTermbase.Target.Label;
				_List.TargetLocale = MultiTermServices.TermbaseService.ActiveTermbase.Target.Locale;
				_List.SourceLanguage = MultiTermServices.TermbaseService.ActiveTermbase.Source.Label;
				_List.SourceLocale = MultiTermServices.TermbaseService.ActiveTermbase.Source.Locale;
				Refresh();
			}
		}

		private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
		{
			if (pass == 1)
				return;

			Refresh();
		}

		private void _TermbaseService_IndicesChanged(IIndex source, IIndex target)
		{
			// The list is cleared, and its direction and language settings are reset from the new
			// indices, before Refresh reloads the hits.
			_List.Clear();
			_List.IsRightToLeft = TermUtilities.IndexIsRightToLeft(source);
			_List.SourceLanguage = MultiTermServices.TermbaseService.ActiveTermbase.Source.Label;
			_List.SourceLocale = MultiTermServices.TermbaseService.ActiveTermbase.Source.Locale;
			_List.TargetLanguage = MultiTermServices.TermbaseService.ActiveTermbase.Target.Label;
			_List.TargetLocale = MultiTermServices.TermbaseService.ActiveTermbase.Target.Locale;
			_List.IsTargetRightToLeft = TermUtilities.IndexIsRightToLeft(target);
			Refresh();
		}

		private void _SettingsService_HitListSettingsChanged(IHitListSettings settings)
		{
			_List.Settings = settings;
			MultiTermServices.TermbaseService.SetDefaultFocus();
		}

		private void _TermbaseService_SearchFinished(List<ITermHit> hits, int pass)
		{
			// Only pass 1 adds the delivered hits. Every pass clears the searching flag, so later
			// Refresh calls keep hits again.
			if (pass == 1)
				AddHitsToList(hits);

			_IsSearching = false;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Refreshes the hits for the list
		/// </summary>
		public override void Refresh()
		{
			if (null == MultiTermServices.TermbaseService.ActiveTermbase)
			{
				// With no active termbase the list is emptied and nothing else is updated.
				_List.Clear();
				return;
			}

			_List.Connector = MultiTermServices.TermbaseService.Connector;
			// The list's current settings are written back to the settings service.
			MultiTermServices.SettingsService.HitListSettings = _List.Settings;

			_List.IsRightToLeft = TermUtilities.IndexIsRightToLeft(MultiTermServices.TermbaseService.ActiveTermbase.Source);
			_List.IsTargetRightToLeft = TermUtilities.IndexIsRightToLeft(MultiTermServices.TermbaseService.ActiveTermbase.Target);

			IList<ITermHit> hits = null;

			// The service's search results come first. The list's own hits are used only when the
			// service has none, so Refresh can filter what is already shown, for example after a
			// delete.
			if (MultiTermServices.TermbaseService.SearchResults != null)
				hits = MultiTermServices.TermbaseService.SearchResults;
			else if (_List.Hits != null)
				hits = _List.Hits;
			
			// A null or empty source still goes through AddHitsToList, so the control is cleared
			// rather than left stale.
			if (hits == null || hits.Count <= 0)
			{
				AddHitsToList(new List<ITermHit>());
				return;
			}
			
			var validHits = new List<ITermHit>();
			foreach (ITermHit hit in hits)
			{
				// A hit is kept only when no search is running and the term service still reports
				// it valid. With three hits, one of them deleted, two are shown.
				if (!_IsSearching && MultiTermServices.TermService.IsTermValid(hit))
					validHits.Add(hit);
			}			
			AddHitsToList(validHits);
		}

		private void AddHitsToList(List<ITermHit> hits)
		{
			_List.Connector = MultiTermServices.TermbaseService.Connector;
			_List.SearchOrder = MultiTermServices.TermbaseService.SearchOrder;
			_List.Clear();
			// AddHits is skipped when there is no active termbase or the hits are null, which
			// leaves the list cleared.
			if (MultiTermServices.TermbaseService.ActiveTermbase != null && hits != null)
			{
				_List.AdHocSearch = MultiTermServices.TermbaseService.AdHocSearch;
				_List.AddHits(hits);
			}
		}
		#endregion
	}
}
