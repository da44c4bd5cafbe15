/*
 * Hosts an EditorTermViewer as a view part. OnInit builds the viewer, uses its HTML view as the
 * part's control, applies the history PreserveOnCopy setting and wires the title, cross-reference
 * and catalogue-change handlers. Layout changes in the catalogue for the active termbase are
 * passed on to the viewer, and cross-reference clicks can switch indexes before the term opens.
 */
using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Client.UI.Viewer;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Studio.Editor.ViewPartComponents;

namespace Garletor.MultiTerm.Studio.Editor.ViewParts
{
	internal class TermViewPart : GenericViewPart
	{
		#region fields

		/// <summary>
		/// True only while OnRemove runs, which covers both the viewer's Remove call and the base
		/// removal.
		/// </summary>
		public bool IsRemoving;
		private bool AllowSupress = false;

		#endregion

		#region properties

		public ITermHit Term
		{
			get { return TermViewer.ActiveTerm; }
		}

		/// <summary>
		/// The viewer the part hosts, made when the part is initialised.
		/// </summary>
		public EditorTermViewer TermViewer { get; private set; }

		#endregion


		#region Init/Close/Activate/Refresh/DoCommand part

		protected override void OnInit(IViewPartSite site, Garletor.Core.Settings.ISettingsGroup preferences)
		{
			AllowSupress = false;

			base.OnInit(site, preferences);

			IHistorySettings hs =
				ViewPartSite.ServiceContext.GetService<ISettingsService>().GetHistorySettings();
			TermViewer = CreateDefaultTermViewer();
			// The history setting is read once here, so later changes to it do not reach this
			// viewer.
			TermViewer.PreserveHistoryOnAddCopy = hs.PreserveOnCopy;
			TermViewer.Id = this.ViewPartSite.ViewPartReference.Id;

			this._Control = TermViewer.HtmlView;
			this.TermViewer.Owner = ViewPartSite.Window.NativeWindow;
			this.TermViewer.TitleChanged += new TitleChangedHandler(this._TermViewer_OnTitleChanged);
			this.TermViewer.CrossReferenceClicked += new CrossReferenceClickedHandler(_TermViewer_CrossReferenceClicked);
			// Looks up the shared context menu by name and creates it only when the command bars
			// have none.
			this.TermViewer.ContextMenu = ViewPartSite.CommandBars.GetContextMenu("MultiTerm.Studio.TermContextMenu");
			if (this.TermViewer.ContextMenu == null)
				this.TermViewer.ContextMenu = ViewPartSite.CommandBars.CreateContextMenu("MultiTerm.Studio.TermContextMenu");
			// OnRemove detaches this handler; if it stayed attached, the service's event would
			// keep referring to this part.
			MultiTermServices.CatalogueService.ObjectChanged += new ObjectChangedHandler(CatalogueService_ObjectChanged);
		}

		void CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
		{
			if (termbase == null)
				return;
			TermbaseStatus activeTb = MultiTermServices.TermbaseService.ActiveTermbase;
			if (activeTb == null || activeTb.Id != termbase.Id || type != tCatalogueObjectType.COT_LAYOUT)
				return;
			bool layoutFound = false;
			// A null active layout counts as found when any definition exists; with no
			// definitions, neither branch changes anything.
			foreach (ILayoutDefinition l in activeTb.Termbase.LayoutDefinitions)
			{
				if (activeTb.Layout == null || l.Name == activeTb.Layout.Name)
				{
					layoutFound = true;
					break;
				}
			}
			if (!layoutFound)
			{
				if (activeTb.Termbase.LayoutDefinitions.Count > 0)
				{
					// Example: the active layout X is not among the definitions [A, B], so the
					// termbase switches to a usable layout built from A and the viewer is told.
					activeTb.Layout = TermbaseUtilities.GetUseableLayout(activeTb, activeTb.Termbase.LayoutDefinitions[0]);
					this.TermViewer.LayoutChanged(activeTb.Layout);
				}
			}
			else
			{
				// Changes to any layout other than the one in use are ignored.
				if (activeTb.Layout != null && activeTb.Layout.Name != name)
					return;
				
				foreach (ILayoutDefinition l in activeTb.Termbase.LayoutDefinitions)
				{
					// Switches briefly to the first definition with a different name and then
					// back, so the viewer gets two layout changes that end on the original; with
					// changed A in [A, B], it shows B and then A. If every definition has the
					// changed name, nothing is redrawn.
					if (l.Name != name)
					{
						ILayoutDefinition layout = activeTb.Layout;
						activeTb.Layout = l;
						this.TermViewer.LayoutChanged(l);
						activeTb.Layout = layout;
						this.TermViewer.LayoutChanged(layout);
						return;
					}
				}
			}
		}

		void _TermViewer_CrossReferenceClicked(ITermHit term)
		{
			TermbaseStatus tb = MultiTermServices.TermbaseService.ActiveTermbase;
			// For a term from another index, the index with that label goes to SetIndices along
			// with the current source; if no label matches, the indexes stay as they are and the
			// term still opens.
			if (term.Index != tb.Source.Label)
			{
				foreach (IIndex idx in tb.Termbase.Definition.Indexes)
				{
					if (idx.Label == term.Index)
					{
						MultiTermServices.TermbaseService.SetIndices(idx, tb.Source);
						break;
					}
				}
			}
			MultiTermServices.TermService.RequestOpenTermWindow(term, true);			
		}

		/// <summary>
		/// Update the title of the user interface component when the ITermViewer says we need too
		/// </summary>
		void _TermViewer_OnTitleChanged(string newTitle)
		{
			if (this.ViewPartSite != null)
			{
				// A null or empty title is shown as "[...]".
				if (newTitle == null || "" == newTitle)
					newTitle = "[...]";
				this.ViewPartSite.Title = newTitle;
			}
		}

		/// <summary>
		/// respond to the user interface component being activated
		/// </summary>
		public override void OnActivate()
		{
			base.OnActivate();
			this.TermViewer.Activate();
		}

		public override bool OnDeactivate()
		{
			MultiTermServices.TermbaseService.SetDefaultFocus();
			return base.OnDeactivate();
		}

		/// <summary>
		/// tell the term viewer to destroy itself when the user wants to close this user interface component
		/// </summary>
		public override bool OnRemove()
		{
			IsRemoving = true;
			bool canRemove = false;

			// base.OnRemove runs only if the viewer agrees to remove itself; otherwise this method
			// returns false.
			if (this.TermViewer.Remove())
				canRemove = base.OnRemove();

			IsRemoving = false;

			MultiTermServices.CatalogueService.ObjectChanged -= CatalogueService_ObjectChanged;
			return canRemove;
		}

		public override bool OnHide()
		{
			AllowSupress = false;
			return base.OnHide();
		}

		/// <summary>
		/// Make the viewer visible when necessary
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();
			this.TermViewer.Show();
		}

		public override void Refresh()
		{
			// Skips the refresh only after a full refresh since the last init or hide, and only
			// while the term service asks for suppression.
			if (AllowSupress && MultiTermServices.TermService.SupressRefresh)
				return;
			base.Refresh();
			this.TermViewer.Refresh();
			this.AllowSupress = true;
		}

		#endregion

		private static EditorTermViewer CreateDefaultTermViewer()
		{
			return new EditorTermViewer();
		}

		#region other public methods

		/// <summary>
		/// tell the term viewer to update the title
		/// </summary>
		public void UpdateTitle()
		{
			TermViewer.UpdateTitle();
		}
		
		#endregion

	}
}
