/*
 * Registers the administrator docking view. On init it adds one list view part, then builds four
 * ribbon groups on the Home tab. On each activation it sets the host window's title. CreateRibbons
 * runs after base.OnInit and AddViewPart and reads ViewSite.
 */
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Administrator.ViewParts;

namespace Garletor.MultiTerm.Studio.Administrator
{
	/// <summary>
	/// Docking view opened with Alt+Shift+A and placed after the catalogue view: the servers signed in to, their
	/// termbases, catalogues, users and roles in a tree on the left, the selected node's objects in the list.
	/// </summary>
	[View(Id = "MultiTerm.Studio.AdministratorView",
		Name = "AdministratorView_Name",
		Description = "AdministratorView_Description",
		Icon = "AdministratorView_Icon",
		InsertAfter = "MultiTerm.Studio.CatalogueView",
		ShortCut = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.A)]
	class AdministratorView : AbstractDockingViewEx
	{
		protected override void OnInit(IViewSite site, ISettingsGroup preferences)
		{
			base.OnInit(site, preferences);
			// The generic argument names the view part class. The string is the id it is
			// registered under. Its icon is the view's own icon resource.
			var viewPartRef = new ViewPartReference<AdministratorListViewPart>("MultiTerm.Studio.AdministratorListViewPart");
			viewPartRef.Icon = PluginResources.AdministratorView_Icon;
			AddViewPart(viewPartRef);

			CreateRibbons();
		}

		public override void OnActivate()
		{
			base.OnActivate();
			// The title is the application name and the view name joined by " - ". It is set on
			// every activation, so coming back to this view after another one puts its title back.
			ViewSite.Window.Title = Core.Resources.ResourceLibrary.GetString("Application_Name") + " - " + PluginResources.AdministratorView_Name;
		}

		/// <summary>
		/// The Home tab's groups the administrator's actions place themselves in (by their ribbon locations).
		/// </summary>
		private void CreateRibbons()
		{
			// The result is used without a null check, so the Home ribbon tab must already exist
			// when the view initialises.
			IRibbonTab tab = ViewSite.CommandBars.Ribbon.FindRibbonTabByPath("MultiTerm.Studio.HomeRibbon");

			// Each group follows the same steps: it is created on the tab, filled with action ids,
			// then added to the tab. The ids are plain strings, so they must match the ids the
			// actions are registered under.
			IRibbonGroup generalGroup = tab.CreateRibbonGroup("MultiTerm.Studio.AdministratorGeneralRibbonGroup", PluginResources.GeneralActionsRibbonGroup);
			generalGroup.Add("MultiTerm.Studio.AdministratorAddCreateAction");
			generalGroup.Add("MultiTerm.Studio.AdministratorEditAction");
			generalGroup.Add("MultiTerm.Studio.AdministratorRemoveAction");
			generalGroup.Add("MultiTerm.Studio.AdministratorSaveAction");
			tab.Add(generalGroup);

			// Login, logout and the usage report act on a server.
			IRibbonGroup serverGroup = tab.CreateRibbonGroup("MultiTerm.Studio.AdministratorServerRibbonGroup", PluginResources.ServerActionsRibbonGroup);
			serverGroup.Add("MultiTerm.Studio.AdministratorLoginAction");
			serverGroup.Add("MultiTerm.Studio.AdministratorLogoutAction");
			serverGroup.Add("MultiTerm.Studio.AdministratorGenerateReportAction");
			tab.Add(serverGroup);

			// Start, stop, reorganise, entry classes, locked entries and search statistics act on
			// a termbase.
			IRibbonGroup termbaseGroup = tab.CreateRibbonGroup("MultiTerm.Studio.AdministratorTermbaseRibbonGroup", PluginResources.TermbaseActionsRibbonGroup);
			termbaseGroup.Add("MultiTerm.Studio.AdministratorStartAction");
			termbaseGroup.Add("MultiTerm.Studio.AdministratorStopAction");
			termbaseGroup.Add("MultiTerm.Studio.AdministratorReorganiseAction");
			termbaseGroup.Add("MultiTerm.Studio.AdministratorEditEntryClassesAction");
			termbaseGroup.Add("MultiTerm.Studio.AdministratorBreakLockedEntriesAction");
			termbaseGroup.Add("MultiTerm.Studio.AdministratorViewSearchStatisticsAction");
			tab.Add(termbaseGroup);

			// Update, load and process act on a catalog list.
			IRibbonGroup catalogGroup = tab.CreateRibbonGroup("MultiTerm.Studio.AdministratorCatalogRibbonGroup", PluginResources.CatalogActionsRibbonGroup);
			catalogGroup.Add("MultiTerm.Studio.AdministratorUpdateAction");
			catalogGroup.Add("MultiTerm.Studio.AdministratorLoadAction");
			catalogGroup.Add("MultiTerm.Studio.AdministratorProcessAction");
			tab.Add(catalogGroup);
		}
	}
}
