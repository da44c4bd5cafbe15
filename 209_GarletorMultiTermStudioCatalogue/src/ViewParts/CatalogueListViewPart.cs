/*
 * Hosts a CatalogueList as this view part's control and keeps it in step with the catalogue and
 * termbase services. The services are resolved in the base OnInit. After that, this OnInit gives
 * the catalogue service to the list, creates the context menu once and subscribes to the events.
 * Selecting a catalogue type renames the part. A null activated termbase clears the list. A right
 * click refills the shared menu according to the list's current type.
 */
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Studio.Catalogue.ViewParts.Controls;
using Garletor.MultiTerm.Studio.Catalogue.Actions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.ViewParts
{
	class CatalogueListViewPart : GenericViewPart
	{
		/// <summary>
		/// The list is created with the part and assigned to _Control in the constructor, so
		/// GetControl can return it before OnInit has run.
		/// </summary>
		private CatalogueList _List = new CatalogueList();
		private IContextMenu _ContextMenu;

		public CatalogueListViewPart()
		{
			_Control = _List;
		}

		public override bool OnRemove()
		{
			return (false);
		}
		
		protected override void OnInit(IViewPartSite site, ISettingsGroup preferences)
		{
			base.OnInit(site, preferences);

			// This must follow base.OnInit, because that is where _CatalogueService is resolved;
			// before it the field is null.
			_List.CatalogueService = _CatalogueService;

			// The menu is created once here and refilled on every right click, so _ContextMenu is
			// null until OnInit has run.
			_ContextMenu = this.ViewPartSite.CommandBars.CreateContextMenu("MultiTerm.Studio.CatalogueContextMenu");
			_List.RightClick += new CatalogueList.RightClickHandler(_List_RightClick);

			_TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
			_CatalogueService.TypeSelected += new TypeSelectedHandler(_CatalogueService_TypeSelected);
			this.ViewPartSite.TitleChanged += new ViewPartSiteEventHandler(_TermViewer_OnTitleChanged);
		}

		private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
		{
			// The title stays "[...]" for any type without a case below, such as Termbases, so it
			// does not keep the name of the previously selected type.
			string title = "[...]";

			switch(type)
			{
				case tCatalogueObjectType.Definition:
					title = PluginResources.CatalogueTreeView_Definition;
					break;

				case tCatalogueObjectType.Layouts:
					title = PluginResources.CatalogueTreeView_Layouts;
					break;

				case tCatalogueObjectType.Filters:
					title = PluginResources.CatalogueTreeView_Filters;
					break;

				case tCatalogueObjectType.InputModels:
					title = PluginResources.CatalogueTreeView_InputModels;
					break;

				case tCatalogueObjectType.Import:
					title = PluginResources.CatalogueTreeView_Import;
					break;

				case tCatalogueObjectType.Export:
					title = PluginResources.CatalogueTreeView_Export;
					break;
			}

			this.ViewPartSite.Title = title;
		}

		private void _TermViewer_OnTitleChanged(IViewPartSite vp)
		{
		}

		private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
		{
			// Only a null termbase clears the list; activating a real termbase leaves the list
			// untouched in this handler.
			if (termbase == null)
			{
				_List.Clear();
			}
		}

		private void _List_RightClick()
		{
			// The same menu object is reused for every click, so it is emptied first to hold only
			// the items for the current list type.
			_ContextMenu.Clear();

			// A Termbases list gets termbase-level actions. Every other type gets the catalogue
			// object actions, including Activate, which the tree part's menu does not offer.
			if (_List.ListType == tCatalogueObjectType.Termbases)
			{
				_ContextMenu.Add("MultiTerm.Studio.TermbaseOpenAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueTermbaseCloseAction");
				_ContextMenu.Add("MultiTerm.Studio.TermbaseCreateAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueReorganiseAction");
				_ContextMenu.Add("MultiTerm.Studio.CatalogueTermbaseDeleteAction");
			}
			else
			{
				_ContextMenu.Add("MultiTerm.Studio.CatalogueActivateAction");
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
	}
}
