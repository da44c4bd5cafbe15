/*
 * Hosts a CatalogueTree as the part's control and rebuilds or reselects it as termbases and
 * catalogue objects change. After the base OnInit resolves the services, OnInit does three things.
 * It creates the tree's context menu, subscribes to the termbase-list, activation, object-change
 * and type-selection events, and starts a one-shot timer that selects the active node once. The
 * tree is rebuilt from the termbase service's list whenever that list changes, when a termbase or
 * definition object changes, and on Refresh. Right clicks build a menu whose termbase entries
 * depend on whether a current termbase exists and whether it is local.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Catalogue.ViewParts.Controls;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Studio.Catalogue.Actions;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.ViewParts
{
	[ViewPart(Id="MultiTerm.Studio.CatalogueTreeViewPart", Name="CatalogueTreeViewPart_Name", Description="CatalogueTreeViewPart_Description", Icon="categories_icon", TargetViewId="MultiTerm.Studio.CatalogueView")]
	[DockingViewPartLayout(PreferredGroupStyle=DockingGroupStyle.Tabbed, PreferredHeight=200, PreferredLocation=DockedLocation.BottomLeft, Visible=true, DockedArea=DockedArea.Left)]
	class CatalogueTreeViewPart : GenericViewPart
	{
		private CatalogueTree _Tree = new CatalogueTree();
		private IContextMenu _ContextMenu;
		private System.Windows.Forms.Timer _T;

		public CatalogueTreeViewPart()
		{
			_Control = _Tree;
		}

		/// <summary>
		/// This rebuilds the whole tree from the given list together with the termbase service.
		/// ObjectChanged reuses it, and Refresh repeats the same call.
		/// </summary>
		private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
		{
			_Tree.Init(termbases, _TermbaseService);
		}
		
		protected override void OnInit(IViewPartSite site, ISettingsGroup preferences)
		{			
			base.OnInit(site, preferences);

			_ContextMenu = this.ViewPartSite.CommandBars.CreateContextMenu("MultiTerm.Studio.CatalogueTreeContextMenu");

			_TermbaseService.TermbaseListChanged += new TermbaseListChangedHandler(_TermbaseService_TermbaseListChanged);
			_TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
			_CatalogueService.ObjectChanged += new ObjectChangedHandler(_CatalogueService_ObjectChanged);
			_CatalogueService.TypeSelected += new TypeSelectedHandler(_CatalogueService_TypeSelected);

			// This is assigned only after base.OnInit, since the catalogue service field is null
			// until then.
			_Tree.CatalogueService = _CatalogueService;

			_Tree.RightClick += new CatalogueTree.RightClickHandler(_Tree_RightClick);

			// SelectActive is being called too early (before the tree is initialised)
			// so I've hacked around it with a timer so that it's called after the constructor...
			_T = new Timer();
			// The first Tick fires about 200 ms after Start, on the UI thread, which is after
			// OnInit has returned.
			_T.Interval = 200;
			_T.Tick+=new EventHandler(_T_Tick);
			_T.Start();
		}

		/// <summary>
		/// The timer is stopped and disposed inside its first tick, so SelectActive runs a single
		/// time for each OnInit.
		/// </summary>
		private void _T_Tick(object sender, System.EventArgs e)
		{
			_Tree.SelectActive();

			_T.Stop();
			_T.Dispose();
		}

		private void _Tree_RightClick(tCatalogueObjectType type)
		{
			_ContextMenu.Clear();

			// Close and Delete need a current termbase, and Reorganise also needs it to be local.
			// For example, with no current termbase the menu shows only Open and Create.
			if (type == tCatalogueObjectType.Termbases)
			{
				_ContextMenu.Add("MultiTerm.Studio.TermbaseOpenAction");

				if (_CatalogueService.CurrentTermbase != null)
				{
					_ContextMenu.Add("MultiTerm.Studio.CatalogueTermbaseCloseAction");
				}
				_ContextMenu.Add("MultiTerm.Studio.CatalogueTermbaseCreateAction");

				// The null check short-circuits, so Termbase._IsLocal is read only when a current
				// termbase exists.
				if (_CatalogueService.CurrentTermbase != null && _CatalogueService.CurrentTermbase.Termbase._IsLocal)
				{
					_ContextMenu.Add("MultiTerm.Studio.CatalogueReorganiseAction");
				}

				if (_CatalogueService.CurrentTermbase != null)
				{
					_ContextMenu.Add("MultiTerm.Studio.CatalogueTermbaseDeleteAction");
				}
			}
			else
			{
				// Unlike the list part's menu, this one has no Activate action for catalogue
				// objects.
				_ContextMenu.Add("MultiTerm.Studio.CatalogueAddAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueCopyAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueEditAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueUpdateAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueDeleteAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueLoadAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueSaveAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueProcessAction");
			}

			_ContextMenu.Show();
		}

		/// <summary>
		/// This is the public entry to the same selection that the timer and the activation handler
		/// perform.
		/// </summary>
		public void SelectActive()
		{
			_Tree.SelectActive();
		}

		private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
		{
			// A null termbase is ignored here. Clearing on deactivation happens in the
			// TypeSelected handler instead.
			if (termbase != null)
			{
				_Tree.SelectActive();
			}
		}

		private void _CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
		{			
			// A termbase or definition change can alter the tree's structure, so the tree is
			// rebuilt from the service's current list first. Every type then gets its selection
			// refreshed.
			if (type == tCatalogueObjectType.Termbases || type == tCatalogueObjectType.Definition)
			{				
				_TermbaseService_TermbaseListChanged(_TermbaseService.Termbases);
			}

			_Tree.RefreshSelection(type);
		}


		private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
		{
			// The tree is cleared only when both the event's termbase and the service's active
			// termbase are null.
			if (termbase == null && _TermbaseService.ActiveTermbase == null)
			{
				// this is a hack to clear the Definition when no termbase is active
				_Tree.Clear();
			}
		}

		/// <summary>
		/// This rebuilds the tree from the service's current termbases after the base refresh.
		/// </summary>
		public override void  Refresh()
		{
			base.Refresh();

			_Tree.Init(_TermbaseService.Termbases, _TermbaseService);
		}
	}
}
