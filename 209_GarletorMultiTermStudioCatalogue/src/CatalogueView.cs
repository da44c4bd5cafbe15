/*
 * Hosts the docked catalogue view. On init it adds the list view part, sets the service context,
 * hooks service events and builds the application menu entries and the Home ribbon groups for
 * catalogue and termbase actions. When its control initialises, and again on an explicit refresh
 * while it is the active view, it restores the previous session; termbases are loaded first only
 * if neither the command line nor an earlier pass has already done so. Term-window and search
 * requests raised by the services switch the window to the editor view. On activation it refreshes
 * the tree selection, the status bar and the window title from the active termbase.
 */
using System;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Catalogue.ViewParts;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.Studio.Editor.CommandLine;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Studio.Editor.Actions;

namespace Garletor.MultiTerm.Studio.Catalogue
{
    [View(Id = "MultiTerm.Studio.CatalogueView", 
        Name = "CatalogueView_Name", 
        Description = "CatalogueView_Description", 
        Icon = "objects_icon", 
        InsertAfter = "MultiTerm.Studio.EditorView",
        ShortCut = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C)]
    class CatalogueView : AbstractDockingViewEx
    {
        protected override void OnInit(IViewSite site, ISettingsGroup preferences)
        {
            base.OnInit(site, preferences);
            ViewSite.Window.Title = PluginResources.CatalogueView_Name;
            ViewSite.Window.ExplicitRefresh+=ExplicitRefresh;
            ViewPartReference<CatalogueListViewPart> viewPartRef = new ViewPartReference<CatalogueListViewPart>("MultiTerm.Studio.CatalogueListViewPart");
            viewPartRef.Icon = PluginResources.objects_icon;
            AddViewPart(viewPartRef);
            // This is assigned before the settings, termbase and term services are used in the
            // lines below.
            MultiTermServices.ServiceContext = ViewSite.ServiceContext;
            
            MultiTermServices.SettingsService.RegisterEvents();
            // Both handlers bring the editor view to the front when a search starts or a term
            // window is requested.
            MultiTermServices.TermbaseService.SearchStarted += _TermbaseService_SearchStarted;
            MultiTermServices.TermService.OpenTermWindow += _TermService_OpenTermWindow;

            CreateApplicationMenus();

            CreateRibbons();
        }

        protected override void OnInitControl()
        {
            base.OnInitControl();
            CommandLineArguments args = ViewSite.Studio.CommandLineArguments;

            // A termbase or settings template named on the command line counts as the initial
            // load. RestoreSession below then skips LoadTermbases and only restores the studio
            // session.
            if (OpenTermbaseCommandLineProcessor.GetTermbaseCommandLine(args) != null ||
                OpenSettingsTemplateCommandLineProcessor.GetSettingsTemplateCommandLine(args) != null)
            {
                SessionUtilities.DoneInitialTermbaseLoad = true;
            }            
            
            RestoreSession();
        }

        private bool _AlreadyInOpenWindowCall;

        void _TermService_OpenTermWindow(ITermHit term, bool newWindow, bool addToHistory)
        {
            if (_AlreadyInOpenWindowCall)
            {
                return;
            }
            // Set before RequestOpenTermWindow, so if OpenTermWindow is raised again during that
            // request, the nested call returns at once. Cleared when the request is done.
            _AlreadyInOpenWindowCall = true;
            // The active view is changed only when it is not already the editor view.
            if (ViewSite.Window.ActiveView != ViewSite.Window.Views["MultiTerm.Studio.EditorView"])
            {
                ViewSite.Window.ActiveView = ViewSite.Window.Views["MultiTerm.Studio.EditorView"];
            }
            MultiTermServices.TermService.RequestOpenTermWindow(term, newWindow, addToHistory);
            _AlreadyInOpenWindowCall = false;
        }


        private void _TermbaseService_SearchStarted(string pattern)
        {
            if (ViewSite.Window.ActiveView != ViewSite.Window.Views["MultiTerm.Studio.EditorView"])
            {
                ViewSite.Window.ActiveView = ViewSite.Window.Views["MultiTerm.Studio.EditorView"];
            }
        }

    
        private void RestoreSession()
        {
            if (!SessionUtilities.DoneInitialTermbaseLoad)
            {
                LoadTermbases();
            }
            SessionUtilities.RestoreStudioSession();
        }

        void ExplicitRefresh(object sender, EventArgs e)
        {
            // Acts only when this view is the window's active view; in any other case the refresh
            // is ignored.
            if (this == ViewSite.Studio.ActiveWindow.ActiveView.View)
            {
                // Session termbases are restored only when the connector has at least one
                // termbase. RestoreSession then reloads termbases only if the initial-load flag is
                // still unset.
                if (MultiTermServices.TermbaseService.Connector.Termbases.Count>0)
                {
                    SessionUtilities.RestoreSessionTermbases();
                }
                RestoreSession();
            }
        }

        private void LoadTermbases()
        {
            // The returned setting decides whether the open-termbase dialog is shown; for any
            // other value nothing more happens here.
            var setting = SessionUtilities.ExecuteInitialTermbaseLoad();
            if (setting == Common.Settings.RestoreSessionSetting.AlwaysShowTemplateDialog)
            {
                var termbaseOpenAction = new TermbaseOpenAction();
                termbaseOpenAction.ExecuteExternal(ViewSite.Window);
            }
        }

        private void CreateRibbons()
        {
            // Catalog actions
            IRibbonTab tab = ViewSite.CommandBars.Ribbon.FindRibbonTabByPath("MultiTerm.Studio.HomeRibbon");
            
            IRibbonGroup catalogActionsGroup = tab.CreateRibbonGroup("MultiTerm.Studio.MTActionsRibbonGroup", PluginResources.CatalogActionsRibbonGroup);
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueActivateAction");
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueAddAction");
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueCopyAction");
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueEditAction");
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueUpdateAction");
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueDeleteAction");
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueLoadAction");
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueSaveAction");
            catalogActionsGroup.Add("MultiTerm.Studio.CatalogueProcessAction");
            tab.Add(catalogActionsGroup);

            IRibbonGroup termbaseActionsGroup = tab.CreateRibbonGroup("MultiTerm.Studio.MTTermbaseActionsRibbonGroup", PluginResources.TermbaseActionsRibbonGroup);
            termbaseActionsGroup.Add("MultiTerm.Studio.CatalogueTermbaseDeleteAction");
            termbaseActionsGroup.Add("MultiTerm.Studio.CatalogueReorganiseAction");
            tab.Add(termbaseActionsGroup);
        }

        private void CreateApplicationMenus()
        {
            IRibbonApplicationMenu menu = ViewSite.CommandBars.RibbonApplicationMenu;

            // Close is placed in front of the New entry and Delete directly after Close, so both
            // termbase items sit together ahead of New.
            menu.InsertBefore("MultiTerm.Studio.FileMenu_New", "MultiTerm.Studio.CatalogueTermbaseCloseAction");
            menu.InsertAfter("MultiTerm.Studio.CatalogueTermbaseCloseAction", "MultiTerm.Studio.CatalogueTermbaseDeleteAction");
        }

        public override void OnActivate()
        {
            base.OnActivate();
            
            // The tree part is looked up by id and cast, so it must be registered under this id
            // with this type, or the cast throws.
            IViewPartReference viewPartRef = ViewParts["MultiTerm.Studio.CatalogueTreeViewPart"];
            CatalogueTreeViewPart listViewPart = (CatalogueTreeViewPart)viewPartRef.ViewPart;
            listViewPart.SelectActive();
            Notify.InitStatusBar((ICommandBarLabel) ViewSite.CommandBars.StatusBar["statusmessage"]);
            
            TermbaseStatus termbase = MultiTermServices.TermbaseService.ActiveTermbase;
            // With no active termbase the title is just the application name. Otherwise the
            // termbase name is appended: for application name A and termbase T the title is "A -
            // T".
            if (termbase == null)
            {
                ViewSite.Window.Title = Core.Resources.ResourceLibrary.GetString("Application_Name");
                return;
            }
            
            ViewSite.Window.Title = Core.Resources.ResourceLibrary.GetString("Application_Name") + " - " + termbase.Information.Name;
        }

        private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, Core.Common.DataContainers.TermbaseStatus termbase)
        {
            IViewPartReference viewPartRef = ViewParts["MultiTerm.Studio.CatalogueListViewPart"];
            
            // A null termbase clears the list part's title and stops here.
            if (termbase == null)
            {
                viewPartRef.ViewPart.ViewPartSite.Title = "";
                return;
            }

            
            string typeName;
            // The type comes from the service's CurrentType, not from the type argument.
            // SelectType stores it before raising TypeSelected, so in that path the two agree.
            // With type name X and termbase T the title reads "X [T]".
            ObjectTypes.ICatalogueObject obj = ObjectTypes.CatalogueObjectFactory.FromId(MultiTermServices.CatalogueService.CurrentType);
            typeName = obj.Name;
            string title = typeName + " [" + termbase.Termbase.Name + "]";
            viewPartRef.ViewPart.ViewPartSite.Title = title;
        }

        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            IViewPartReference viewPartRef = ViewParts["MultiTerm.Studio.CatalogueListViewPart"];

            // Only a null termbase changes anything, by clearing the list part's title. A non-null
            // termbase leaves the title as it is.
            if (termbase == null)
            {
                viewPartRef.ViewPart.ViewPartSite.Title = "";
            }
        }
    }
}
