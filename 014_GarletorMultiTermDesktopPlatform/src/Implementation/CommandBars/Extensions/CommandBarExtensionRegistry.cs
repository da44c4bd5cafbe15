/*
 * Collects the command bar items that plugin extensions declare and inserts them into the menus,
 * ribbon, quick access toolbar, right-side tab toolbar, toolbars or context menu of a window,
 * view, view part or view part command bar provider. On first use a dictionary is built that maps
 * each target site to its descriptors; the key is a site type plus id, or a context menu id. Each
 * public entry point builds its targets, from most specific down to the window, and hands them
 * with the site's command bars to the core AddPluginCommandBarItems. That method turns the
 * matching descriptors into wrappers for each kind of bar and adds ribbon tabs and groups stored
 * in the user's ribbon customization settings. Each bar then merges the wrappers with its existing
 * items, orders them by a topological sort and then by z-index, and inserts only the plugin items
 * at their sorted positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Services;
using IAction = Garletor.MultiTerm.Desktop.Platform.CommandBars.IAction;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	/// <summary>
	/// All members are static, and the only state is the descriptor cache. That cache is filled on
	/// the first lookup and is not reset anywhere in this class, so extensions that reach the
	/// plugin registry after that first lookup are not picked up.
	/// </summary>
	internal static class CommandBarExtensionRegistry
	{
		/// <summary>
		/// Built by InitDescriptors and read through CommandBarExtensionDescriptors. A descriptor
		/// is listed under the target taken from its attribute, and again under one context menu
		/// target for each of its context menu locations.
		/// </summary>
		private static Dictionary<PluginCommandBarItemTarget, List<AbstractPluginCommandBarItemDescriptor>> _lazyCommandBarExtensionDescriptors;

		/// <summary>
		/// Uses only the window-level target and the window's own command bars and condition
		/// initializer, so only descriptors aimed at the window site are used.
		/// </summary>
		public static void AddWindowCommandBarExtensions(StudioWindow window)
		{
			// A null site id makes the target's hash string just the site type name, so every
			// descriptor aimed at the window site shares one dictionary key whichever window asks.
			PluginCommandBarItemTarget target = new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.Window, null);

			AddPluginCommandBarItems(window, target, window.CommandBars.Menu, window.CommandBars.RibbonApplicationMenu, window.CommandBars.RibbonQuickAccessToolbar, window.CommandBars.RibbonRightSideTabItemsToolbar,
															window.CommandBars.ToolBars, window.CommandBars.Ribbon, window.ConditionInitializer);
		}

		/// <summary>
		/// Builds two targets so that the view's command bars receive both the items aimed at this
		/// view's id and the items aimed at the window site. Wrappers are concatenated in target
		/// order, view first, before any sorting.
		/// </summary>
		public static void AddViewCommandBarExtensions(IViewReference viewReference)
		{
			PluginCommandBarItemTarget[] targets = new[]
				{
					new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.View, viewReference.Id),
					new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.Window, null)
				};

			// The items go into the view site's own command bars, not the window's, and conditions
			// are evaluated through a ViewConditionInitializer built for this view.
			AddPluginCommandBarItems(viewReference.View.ViewSite.Window, targets, viewReference.View.ViewSite.CommandBars.Menu,
															viewReference.View.ViewSite.CommandBars.RibbonApplicationMenu,
															viewReference.View.ViewSite.CommandBars.RibbonQuickAccessToolbar,
															viewReference.View.ViewSite.CommandBars.RibbonRightSideTabItemsToolbar,
															viewReference.View.ViewSite.CommandBars.ToolBars,
															viewReference.View.ViewSite.CommandBars.Ribbon,
															new ViewConditionInitializer(viewReference.View));
		}

		/// <summary>
		/// Targets the view part id, the id of the view that hosts the part, and the window site,
		/// in that order, and fills the view part site's command bars.
		/// </summary>
		public static void AddViewPartCommandBarExtensions(IViewPartReference viewPartReference)
		{
			PluginCommandBarItemTarget[] targets = new[]
				{
					new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.ViewPart, viewPartReference.Id),
					new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.View, viewPartReference.ViewPart.ViewPartSite.View.ViewSite.ViewReference.Id),
					new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.Window, null)
				};

			AddPluginCommandBarItems(viewPartReference.ViewPart.ViewPartSite.Window, targets, viewPartReference.ViewPart.ViewPartSite.CommandBars.Menu,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.RibbonApplicationMenu,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.RibbonQuickAccessToolbar,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.RibbonRightSideTabItemsToolbar,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.ToolBars,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.Ribbon,
															new ViewPartConditionInitializer(viewPartReference.ViewPart));
		}

		/// <summary>
		/// A call with only a reference binds to the one-parameter overload above, because C#
		/// prefers the candidate that needs no default arguments. This overload is therefore
		/// reached only when a second argument is written.
		/// </summary>
		public static void AddViewPartCommandBarExtensions(IViewPartReference viewPartReference,
			AbstractViewWithParts viewPart = null)
		{

			// A list is used instead of an array because provider targets may be appended after
			// the three fixed ones.
			List<PluginCommandBarItemTarget> targets = new List<PluginCommandBarItemTarget>();
			targets.AddRange(new[]
				{
					new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.ViewPart, viewPartReference.Id),
					new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.View, viewPartReference.ViewPart.ViewPartSite.View.ViewSite.ViewReference.Id),
					new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.Window, null)
				});

			// When a view is given and it has command bar providers, a target is added for each
			// provider id. Items aimed at those providers then land in the view part's own command
			// bars as well.
			if ((viewPart != null) && viewPart.ViewPartCommandBarProviders.Any())
			{
				foreach (IViewPartCommandBarProvider viewPartCommandBarProvider in viewPart.ViewPartCommandBarProviders)
				{
					targets.Add(new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.ViewPartCommandBarProvider, viewPartCommandBarProvider.Id));
				}
			}

			AddPluginCommandBarItems(viewPartReference.ViewPart.ViewPartSite.Window, targets, viewPartReference.ViewPart.ViewPartSite.CommandBars.Menu,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.RibbonApplicationMenu,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.RibbonQuickAccessToolbar,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.RibbonRightSideTabItemsToolbar,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.ToolBars,
															viewPartReference.ViewPart.ViewPartSite.CommandBars.Ribbon,
															new ViewPartConditionInitializer(viewPartReference.ViewPart));
		}


		/// <summary>
		/// Fills a provider's own command bars with the items aimed at that provider only. The
		/// window and the condition initializer come from the hosting view.
		/// </summary>
		public static void AddViewPartCommandBarProviderExtensions(IViewReference viewReference, IViewPartCommandBarProvider viewPartCommandBarProvider, ICommandBars commandBars)
		{
			PluginCommandBarItemTarget target = new PluginCommandBarItemTarget(PluginTargetCommandBarSiteType.ViewPartCommandBarProvider, viewPartCommandBarProvider.Id);

			AddPluginCommandBarItems(viewReference.View.ViewSite.Window, target, commandBars.Menu, commandBars.RibbonApplicationMenu, commandBars.RibbonQuickAccessToolbar,
							commandBars.RibbonRightSideTabItemsToolbar, commandBars.ToolBars, commandBars.Ribbon, new ViewConditionInitializer(viewReference.View));
		}

		/// <summary>
		/// Add plugin command bar extensions for context menu
		/// </summary>
		/// <param name="contextMenu"></param>
		public static void AddContextMenuExtensions(IContextMenu contextMenu)
		{
			// Uses the context menu constructor, so the target is keyed by the menu id alone and
			// the site type plays no part.
			PluginCommandBarItemTarget target = new PluginCommandBarItemTarget(contextMenu.Id);
			// Only the menu slot is given. The application menu, quick access, right-side, toolbar
			// and ribbon slots are null, so wrappers collected for those kinds are discarded.
			// Passing the menu itself also switches collection to context menu locations, because
			// it is an IContextMenu.
			AddPluginCommandBarItems(contextMenu.Window, target, contextMenu, null, null, null, null, null, contextMenu.ConditionInitializer);
		}

		/// <summary>
		/// Add command bar extensions for the window and its active view(and view parts)
		/// </summary>
		/// <param name="window">Window to get command bar extensions for.</param>
		public static void AddCommandBarExtensions(StudioWindow window)
		{
			// Order: window first, then the active view, then the initialized parts of the active
			// view. Each step makes its own lookups and inserts into its own site's bars.
			AddWindowCommandBarExtensions(window);
			if (window.ActiveView != null)
			{
				AddViewCommandBarExtensions(window.ActiveView);
				if (window.ActiveView.View != null)
				{
					IViewWithParts viewWithParts = window.ActiveView.View as IViewWithParts;
					if (viewWithParts != null)
					{
						// View parts that are not yet initialized are skipped, since their site
						// and command bars are read by AddViewPartCommandBarExtensions.
						foreach (IViewPartReference viewPartReference in viewWithParts.ViewParts.Where(viewPartReference => viewPartReference.IsInitialized))
						{
							AddViewPartCommandBarExtensions(viewPartReference);
						}
					}
				}
			}
		}


		/// <summary>
		/// Extends the window, the active view, the active view part together with its provider
		/// targets, and then every initialized view and each of its initialized parts.
		/// </summary>
		public static void AddCommandBarExtensionsForAllViews(StudioWindow window)
		{
			AddWindowCommandBarExtensions(window);
			if (window.ActiveView != null)
			{
				AddViewCommandBarExtensions(window.ActiveView);
				// With no views registered, only the window and the active view are extended.
				if (window.Views.Any())
				{
					// Only the active part goes through the overload that also adds provider
					// targets, passing the active view as the AbstractViewWithParts that holds the
					// providers.
					if ((window.ActiveView.View is IViewWithParts) && (window.ActiveView.View as IViewWithParts).ActiveViewPart != null)
					{
						AddViewPartCommandBarExtensions((window.ActiveView.View as IViewWithParts).ActiveViewPart, window.ActiveView.View as AbstractViewWithParts);
					}

					foreach (IViewReference viewReference in window.Views)
					{
						// Null or uninitialized view references are skipped because their View and
						// ViewSite are dereferenced by AddViewCommandBarExtensions.
						if (viewReference != null && viewReference.IsInitialized)
						{
							AddViewCommandBarExtensions(viewReference);
							IViewWithParts viewWithParts = viewReference.View as IViewWithParts;
							if (viewWithParts != null)
							{
								foreach (
									IViewPartReference viewPartReference in
										viewWithParts.ViewParts.Where(viewPartReference => viewPartReference.IsInitialized))
								{
									AddViewPartCommandBarExtensions(viewPartReference, viewPartReference as AbstractViewWithParts);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Wraps a single target in an array and delegates to the multi-target overload.
		/// </summary>
		private static void AddPluginCommandBarItems(IStudioWindow window, PluginCommandBarItemTarget target, ICommandBar menu, IRibbonApplicationMenu applicationMenu,
																									IRibbonQuickAccessToolbar quickAccessToolbar, ICommandBar rightSideTabItemsToolbar, IToolBarManager toolBarManager, IRibbon ribbon, Garletor.MultiTerm.Desktop.Platform.Extensions.IConditionInitializer conditionInitializer)
		{
			AddPluginCommandBarItems(window, new[] { target }, menu, applicationMenu, quickAccessToolbar, rightSideTabItemsToolbar,
					toolBarManager, ribbon, conditionInitializer);
		}

		/// <summary>
		/// Core step: collects wrappers for every target, adds customized ribbon tabs and groups,
		/// and then inserts each non-empty list into its bar. Bars passed as null are skipped, so
		/// callers choose which kinds apply by leaving slots null.
		/// </summary>
		private static void AddPluginCommandBarItems(IStudioWindow window, IEnumerable<PluginCommandBarItemTarget> targets, ICommandBar menu, IRibbonApplicationMenu applicationMenu,
																									IRibbonQuickAccessToolbar quickAccessToolbar, ICommandBar rightSideTabItemsToolbar, IToolBarManager toolBarManager, IRibbon ribbon,
																									Garletor.MultiTerm.Desktop.Platform.Extensions.IConditionInitializer conditionInitializer)
		{
			List<CommandBarItemWrapper> menuItemWrappers;
			List<CommandBarItemWrapper> applicationMenuItemWrappers;
			List<CommandBarItemWrapper> quickAccessToolbarItemWrappers;
			List<CommandBarItemWrapper> rightSideTabItemsToolbarWrappers;
			List<CommandBarItemWrapper> ribbonTabItemWrappers;
			List<CommandBarItemWrapper> ribbonGroupItemWrappers;
			List<CommandBarItemWrapper> toolBarItemWrappers;
			List<PluginToolBarDescriptor> toolBarDescriptors;

			// The kind of bar picks which locations count. For a context menu only
			// ContextMenuLocation attributes whose id matches the target are used. For any other
			// menu only the ordinary menu, ribbon and toolbar locations are used.
			bool itemsAdded = GetCommandBarItemWrappers(window, targets, conditionInitializer, menu is IContextMenu, out menuItemWrappers, out applicationMenuItemWrappers, out quickAccessToolbarItemWrappers, out rightSideTabItemsToolbarWrappers, out ribbonTabItemWrappers, out ribbonGroupItemWrappers,
				out toolBarItemWrappers, out toolBarDescriptors);

			// The non-short-circuiting | makes the customization settings be read even when
			// descriptors already produced items. The ref lists are never null here, because the
			// multi-target collector always creates them.
			itemsAdded = GetRibbonCustomizationCommandBarItemWrappers(window, targets, ref ribbonTabItemWrappers, ref ribbonGroupItemWrappers) | itemsAdded;
			// When no target had descriptors and no customized tab or group had a stored location,
			// no bar is touched at all.
			if (itemsAdded)
			{
				if ((menu != null) && (menuItemWrappers.Count > 0))
				{
					AddPluginCommandBarItems(menuItemWrappers, menu);
				}

				if ((applicationMenu != null) && (applicationMenuItemWrappers.Count > 0))
				{
					AddPluginCommandBarItems(applicationMenuItemWrappers, applicationMenu);
				}

				if ((quickAccessToolbar != null) && (quickAccessToolbarItemWrappers.Count > 0))
				{
					AddRibbonQuickAccessToolbarCommndBarItems(quickAccessToolbarItemWrappers, quickAccessToolbar);
				}

				if ((rightSideTabItemsToolbar != null) && (rightSideTabItemsToolbarWrappers.Count > 0))
				{
					AddRibbonRightSideTabItemsToolbarCommndBarItems(rightSideTabItemsToolbarWrappers, rightSideTabItemsToolbar);
				}

				// Tabs and groups go through one call so that tabs are inserted before groups are
				// matched to tabs. This lets a group be placed in a plugin tab added in the same
				// pass.
				if (ribbon != null)
				{
					if ((ribbonTabItemWrappers.Count > 0) || (ribbonGroupItemWrappers.Count > 0))
					{
						AddRibbonTabAndGroupCommandBarItems(window, ribbonTabItemWrappers, ribbonGroupItemWrappers, ribbon);
					}
				}

				// Called even when there are no toolbar item wrappers, because toolbar descriptors
				// can still create new toolbars.
				if (toolBarManager != null)
				{
					AddPluginToolbarItems(toolBarItemWrappers, toolBarDescriptors, toolBarManager);
				}
			}
		}

		/// <summary>
		/// Right-side tab items use the generic path-based insertion unchanged.
		/// </summary>
		private static void AddRibbonRightSideTabItemsToolbarCommndBarItems(List<CommandBarItemWrapper> rightSideTabItemsToolbarWrappers, ICommandBar rightSideTabItemsToolbar)
		{
			AddPluginCommandBarItems(rightSideTabItemsToolbarWrappers, rightSideTabItemsToolbar);
		}

		/// <summary>
		/// Quick access items use the generic path-based insertion unchanged.
		/// </summary>
		private static void AddRibbonQuickAccessToolbarCommndBarItems(List<CommandBarItemWrapper> quickAccessToolbarItemWrappers, ICommandBar commandBar)
		{
			AddPluginCommandBarItems(quickAccessToolbarItemWrappers, commandBar);
		}

		/// <summary>
		/// Tab wrappers are inserted at ribbon level first. Group wrappers are then split by the
		/// ribbon tab named in the first segment of their path, and each split is inserted into its
		/// tab.
		/// </summary>
		private static void AddRibbonTabAndGroupCommandBarItems(IStudioWindow window, List<CommandBarItemWrapper> ribbonTabWrappers,
			List<CommandBarItemWrapper> ribbonGroupsWrappers, IRibbon ribbon)
		{
			AddPluginCommandBarItems(ribbonTabWrappers, ribbon);

			if (ribbonGroupsWrappers.Any())
			{
				Dictionary<IRibbonTab, List<CommandBarItemWrapper>> ribbonTabs = GroupCommandBarItemWrappersByRibbonTab(ribbonGroupsWrappers, ribbon);

				foreach (IRibbonTab ribbonTab in ribbonTabs.Keys)
				{
					AddPluginCommandBarItems(ribbonTabs[ribbonTab], ribbonTab);
				}
			}
		}

		/// <summary>
		/// Creates the declared toolbars first, so that item paths naming one of them can find it
		/// in the manager. Then it groups the items by their first path segment and inserts each
		/// group.
		/// </summary>
		private static void AddPluginToolbarItems(List<CommandBarItemWrapper> toolBarItemWrappers, List<PluginToolBarDescriptor> toolBarDescriptors, IToolBarManager toolBarManager)
		{
			foreach (PluginToolBarDescriptor toolbarExtensionDescriptor in toolBarDescriptors)
			{
				// A toolbar id already present is not created again. This covers toolbars that
				// exist in the manager already, and the same descriptor arriving through more than
				// one target.
				if (toolBarManager[toolbarExtensionDescriptor.CommandBarItemAttribute.Id] == null)
				{
					IToolBar toolBar = toolBarManager.AddToolBar(toolbarExtensionDescriptor.CommandBarItemAttribute.Id, toolbarExtensionDescriptor.CommandBarItemAttribute.Name,
																					toolbarExtensionDescriptor.CommandBarItemAttribute.Description);
					// The plugin's toolbar object fills the freshly added toolbar itself;
					// descriptor items aimed at it are added afterwards by path.
					IPluginToolBar pluginToolBarExtension = (IPluginToolBar)toolbarExtensionDescriptor.CreateInstance();
					pluginToolBarExtension.FillToolBar(toolBar);
				}
			}

			if (toolBarItemWrappers.Count > 0)
			{
				Dictionary<IToolBar, List<CommandBarItemWrapper>> toolBars = GroupCommandBarItemWrappersByToolBar(toolBarItemWrappers, toolBarManager);
				foreach (IToolBar toolBar in toolBars.Keys)
				{
					AddPluginCommandBarItems(toolBars[toolBar], toolBar);
				}
			}
		}

		/// <summary>
		/// Looks up the logger through the global logging service on every access.
		/// </summary>
		private static ILog Log
		{
			get { return GlobalServices.LoggingService.GetLogger(typeof(CommandBarExtensionRegistry).Name); }
		}

		#region Private AddCommandBarExtensions Methods

		/// <summary>
		/// Orders path keys by depth and then ordinally. Examples: null or "" has depth 0, "File"
		/// has depth 1, "File/Recent" has depth 2. Shallower paths are processed first, so a plugin
		/// menu inserted at "File" exists before items with the path "File/Recent" are looked up
		/// beneath it.
		/// </summary>
		private class CommandBarItemPathLengthComparer : IComparer<string>
		{
			public int Compare(string x, string y)
			{
				// Also makes two null paths compare equal without counting their separators.
				if (x == y)
				{
					return 0;
				}

				int xCommandBarItemPathLength = GetCommandBarItemPathLength(x);
				int yCommandBarItemPathLength = GetCommandBarItemPathLength(y);
				int result = xCommandBarItemPathLength.CompareTo(yCommandBarItemPathLength);
				if (result != 0)
				{
					return result;
				}

				// The ordinal tie-break keeps distinct paths of equal depth as separate
				// SortedDictionary keys, which a result of 0 would merge.
				return String.Compare(x, y, StringComparison.Ordinal);
			}

			/// <summary>
			/// Counts '/' characters plus one. A trailing slash adds a level, so "A/" counts 2,
			/// while null and "" count 0.
			/// </summary>
			private static int GetCommandBarItemPathLength(string path)
			{
				if (String.IsNullOrEmpty(path))
				{
					return 0;
				}

				int commandBarItemPathLength = 0;

				int separatorIndex = -1;
				// Each search starts just after the previous separator, and the loop ends when
				// IndexOf returns -1.
				while ((separatorIndex = path.IndexOf('/', separatorIndex + 1)) != -1)
				{
					commandBarItemPathLength++;
				}

				return commandBarItemPathLength + 1;
			}
		}

		/// <summary>
		/// Pairs one command bar item with its target path and the ids it must follow or precede,
		/// which are the constraints fed to the topological sort. Wrappers compare equal by item
		/// id.
		/// </summary>
		private class CommandBarItemWrapper : ITopologicalSortable
		{
			private readonly ICommandBarItem _item;
			private string _path;
			private string _insertBefore;
			private string _insertAfter;
			private bool _isPluginItem;

			/// <summary>
			/// Copies path and neighbour ids from the location attribute. It also writes the
			/// attribute's CustomizationType onto the item itself, a side effect the other
			/// constructor does not have.
			/// </summary>
			public CommandBarItemWrapper(ICommandBarItem item, AbstractCommandBarItemLocationAttribute location, bool isPluginItem)
			{
				_item = item;
				_path = location.Path;
				_insertBefore = location.InsertBefore;
				_insertAfter = location.InsertAfter;
				_isPluginItem = isPluginItem;
				item.CustomizationType = location.CustomizationType;
			}

			/// <summary>
			/// Used for items already in a bar, for context menu actions and their generated
			/// separators, and for re-homed paths. The item's CustomizationType is left as it is.
			/// </summary>
			public CommandBarItemWrapper(ICommandBarItem item, string path, string insertBefore, string insertAfter, bool isPluginItem)
			{
				_item = item;
				_path = path;
				_insertBefore = insertBefore;
				_insertAfter = insertAfter;
				_isPluginItem = isPluginItem;
			}

			public bool IsPluginItem
			{
				get { return _isPluginItem; }
			}

			public ICommandBarItem CommandBarItem
			{
				get { return _item; }
			}


			/// <summary>
			/// Settable because the ribbon tab and toolbar grouping strips the leading tab or
			/// toolbar id from the path before insertion.
			/// </summary>
			public string Path
			{
				get { return _path; }
				set { _path = value; }
			}

			/// <summary>
			/// Set only on wrappers built from ribbon group locations and on context menu actions
			/// and separators. It decides Priority, and non-null values are what the z-index
			/// ordering sorts.
			/// </summary>
			public AbstractLocation IntegrationLocation
			{
				get; set;
			}

			public string Id
			{
				get { return _item.Id; }
			}

			public string InsertBefore
			{
				get { return _insertBefore; }
				set { _insertBefore = value; }
			}

			public string InsertAfter
			{
				get { return _insertAfter; }
				set { _insertAfter = value; }
			}

			/// <summary>
			/// Priority values: 0 when an integration location is set, 1 for an item already
			/// present in the bar, 2 for a plugin item.
			/// </summary>
			public int Priority
			{
				get
				{
					if (IntegrationLocation != null)
					{
						return 0;
					}

					return _isPluginItem ? 2 : 1;
				}
			}

			/// <summary>
			/// Equality by item id lets a plugin wrapper match an existing item's wrapper with the
			/// same id, which the Contains check during insertion relies on.
			/// </summary>
			public override bool Equals(object obj)
			{
				CommandBarItemWrapper wrapper = obj as CommandBarItemWrapper;
				if (wrapper == null)
				{
					return false;
				}

				return wrapper.CommandBarItem.Id == CommandBarItem.Id;
			}

			/// <summary>
			/// Hashes the same id that Equals compares, keeping the two consistent.
			/// </summary>
			public override int GetHashCode()
			{
				return CommandBarItem.Id.GetHashCode();
			}
		}

		#endregion

		#region Private Descriptor Class

		/// <summary>
		/// Identifies the command bar for a plugin command bar item to be registered based on a target/site type and an id. 
		/// The target/site type can be the application window, a view, a view part or a view part command bar provider. 
		/// Another constructor sets the target command bar to be a context menu.
		/// </summary>
		private class PluginCommandBarItemTarget
		{
			/// <summary>
			/// Which kind of site the target is for; ignored when the target is a context menu.
			/// </summary>
			private PluginTargetCommandBarSiteType _pluginTargetCommandBarSiteType;
			/// <summary>
			/// Holds the site id or context menu id; null for window targets.
			/// </summary>
			private string _targetCommandBarSiteId;
			/// <summary>
			/// Set only by the context menu constructor.
			/// </summary>
			private bool _isContextMenu;

			public PluginCommandBarItemTarget(PluginTargetCommandBarSiteType pluginTargetCommandBarSiteType, string targetCommandBarSiteId)
			{
				_pluginTargetCommandBarSiteType = pluginTargetCommandBarSiteType;
				_targetCommandBarSiteId = targetCommandBarSiteId;
			}

			/// <summary>
			/// The site type keeps its default enum value here; it plays no part because the hash
			/// uses only the id for context menus.
			/// </summary>
			public PluginCommandBarItemTarget(string contextMenuId)
			{
				_targetCommandBarSiteId = contextMenuId;
				_isContextMenu = true;
			}

			public bool IsContextMenu
			{
				get
				{
					return _isContextMenu;
				}
			}

			public string Id
			{
				get
				{
					return _targetCommandBarSiteId;
				}
			}

			/// <summary>
			/// Builds the key string: the menu id for a context menu, otherwise the site type name
			/// followed by the id, or the type name alone for a null id. Example: View with id "V1"
			/// gives "ViewV1", and Window with null gives "Window".
			/// </summary>
			public override int GetHashCode()
			{
				string combinedString = _isContextMenu ? _targetCommandBarSiteId :
																								 _targetCommandBarSiteId != null ? _pluginTargetCommandBarSiteType.ToString() + _targetCommandBarSiteId : _pluginTargetCommandBarSiteType.ToString();

				return combinedString.GetHashCode();
			}

			/// <summary>
			/// Two targets are equal when their hash codes match. A target rebuilt at lookup time
			/// therefore finds the entry that AddDescriptor stored for the same site type and id.
			/// </summary>
			public override bool Equals(object obj)
			{
				PluginCommandBarItemTarget target = obj as PluginCommandBarItemTarget;
				if (target == null)
				{
					return false;
				}

				return target.GetHashCode() == GetHashCode();
			}
		}

		#endregion

		#region Windows Forms to Command Bar Adding Methods

		/// <summary>
		/// Always returns fresh non-null lists, even when no target matches. Each target's results
		/// are appended in target order. Returns true if any target had a dictionary entry, even if
		/// that entry produced no wrappers.
		/// </summary>
		private static bool GetCommandBarItemWrappers(IStudioWindow window, IEnumerable<PluginCommandBarItemTarget> targets, Garletor.MultiTerm.Desktop.Platform.Extensions.IConditionInitializer conditionInitializer,
			bool contextMenuLocations, out List<CommandBarItemWrapper> menuItemWrappers, out List<CommandBarItemWrapper> applicationMenuItemWrappers,
			out List<CommandBarItemWrapper> quickAccessToolbarItemWrappers, out List<CommandBarItemWrapper> rightSideTabItemsToolbarWrappers, out List<CommandBarItemWrapper> ribbonTabItemWrappers, out List<CommandBarItemWrapper> ribbonGroupItemWrappers, out List<CommandBarItemWrapper> toolBarItemWrappers,
			out List<PluginToolBarDescriptor> toolBarDescriptors)
		{
			menuItemWrappers = new List<CommandBarItemWrapper>();
			applicationMenuItemWrappers = new List<CommandBarItemWrapper>();
			quickAccessToolbarItemWrappers = new List<CommandBarItemWrapper>();
			rightSideTabItemsToolbarWrappers = new List<CommandBarItemWrapper>();
			ribbonTabItemWrappers = new List<CommandBarItemWrapper>();
			ribbonGroupItemWrappers = new List<CommandBarItemWrapper>();
			toolBarItemWrappers = new List<CommandBarItemWrapper>();
			toolBarDescriptors = new List<PluginToolBarDescriptor>();

			bool itemsAdded = false;
			foreach (PluginCommandBarItemTarget target in targets)
			{
				List<CommandBarItemWrapper> menuWrappers, applicationMenuWrappers, quickAccesToolbarWrappers, rightSideWrappers, ribbonTabWrappers, ribbonGroupWrappers, toolbarWrappers;
				List<PluginToolBarDescriptor> toolbarDescriptors;

				// Per-target lists are merged only when the target has an entry; on a miss the out
				// lists are null and are not read.
				if (GetCommandBarItemWrappers(window, target, conditionInitializer, contextMenuLocations, out menuWrappers, out applicationMenuWrappers, out quickAccesToolbarWrappers, out rightSideWrappers, out ribbonTabWrappers, out ribbonGroupWrappers,
					out toolbarWrappers, out toolbarDescriptors))
				{
					menuItemWrappers.AddRange(menuWrappers);
					applicationMenuItemWrappers.AddRange(applicationMenuWrappers);
					quickAccessToolbarItemWrappers.AddRange(quickAccesToolbarWrappers);
					rightSideTabItemsToolbarWrappers.AddRange(rightSideWrappers);
					ribbonTabItemWrappers.AddRange(ribbonTabWrappers);
					ribbonGroupItemWrappers.AddRange(ribbonGroupWrappers);
					toolBarItemWrappers.AddRange(toolbarWrappers);
					toolBarDescriptors.AddRange(toolbarDescriptors);
					itemsAdded = true;
				}
			}

			return itemsAdded;
		}

		/// <summary>
		/// Looks up one target's descriptors and sorts each descriptor into the list for every kind
		/// of bar its locations name. Descriptor types are tested in a fixed order and the first
		/// match wins. A descriptor matching none of the tested types adds nothing.
		/// </summary>
		private static bool GetCommandBarItemWrappers(IStudioWindow window, PluginCommandBarItemTarget target,
			Garletor.MultiTerm.Desktop.Platform.Extensions.IConditionInitializer conditionInitializer,
			bool contextMenuLocations, out List<CommandBarItemWrapper> menuItemWrappers,
			out List<CommandBarItemWrapper> applicationMenuItemWrappers, out List<CommandBarItemWrapper> quickAccessToolbarItemWrappers,
			out List<CommandBarItemWrapper> rightSideTabItemsToolbarWrappers, out List<CommandBarItemWrapper> ribbonTabItemWrappers,
			out List<CommandBarItemWrapper> ribbonGroupItemWrappers, out List<CommandBarItemWrapper> toolBarItemWrappers, out List<PluginToolBarDescriptor> toolBarDescriptors)
		{
			List<AbstractPluginCommandBarItemDescriptor> commandBarExtensionDescriptors;

			// The first call here builds the descriptor cache through the lazy property.
			if (CommandBarExtensionDescriptors.TryGetValue(target, out commandBarExtensionDescriptors))
			{
				menuItemWrappers = new List<CommandBarItemWrapper>();
				applicationMenuItemWrappers = new List<CommandBarItemWrapper>();
				quickAccessToolbarItemWrappers = new List<CommandBarItemWrapper>();
				rightSideTabItemsToolbarWrappers = new List<CommandBarItemWrapper>();
				ribbonTabItemWrappers = new List<CommandBarItemWrapper>();
				ribbonGroupItemWrappers = new List<CommandBarItemWrapper>();
				toolBarItemWrappers = new List<CommandBarItemWrapper>();
				toolBarDescriptors = new List<PluginToolBarDescriptor>();
				foreach (AbstractPluginCommandBarItemDescriptor descriptor in commandBarExtensionDescriptors)
				{
					StaticActionDescriptor staticActionDescriptor = descriptor as StaticActionDescriptor;
					if (staticActionDescriptor != null)
					{
						GetCommandBarItemWrappersFromStaticActionDescriptor(window, target, contextMenuLocations, menuItemWrappers, applicationMenuItemWrappers, quickAccessToolbarItemWrappers,
							rightSideTabItemsToolbarWrappers, ribbonTabItemWrappers, ribbonGroupItemWrappers, toolBarItemWrappers, staticActionDescriptor);
					}
					else
					{
						ActionDescriptor actionDescriptor = descriptor as ActionDescriptor;
						if (actionDescriptor != null)
						{
							GetCommandBarItemWrappersFromActionDescriptor(window, target, contextMenuLocations, menuItemWrappers, applicationMenuItemWrappers, quickAccessToolbarItemWrappers,
								rightSideTabItemsToolbarWrappers, ribbonTabItemWrappers, ribbonGroupItemWrappers, toolBarItemWrappers, actionDescriptor);
						}
						else
						{
							PluginCommandBarControlDescriptor pluginCommandBarControlDescriptor = descriptor as PluginCommandBarControlDescriptor;
							if (pluginCommandBarControlDescriptor != null)
							{
								// Command bar controls are only produced for toolbar locations.
								GetCommandBarItemWrappersFromCommandBarDescriptor(window, contextMenuLocations,
									toolBarItemWrappers, pluginCommandBarControlDescriptor, descriptor);
							}
							else
							{
								PluginMenuDescriptor pluginMenuDescriptor = descriptor as PluginMenuDescriptor;
								if (pluginMenuDescriptor != null)
								{
									GetCommandBarItemWrappersFromMenuDescriptor(window, target, conditionInitializer, contextMenuLocations, menuItemWrappers, applicationMenuItemWrappers, quickAccessToolbarItemWrappers,
										rightSideTabItemsToolbarWrappers, ribbonTabItemWrappers, ribbonGroupItemWrappers, toolBarItemWrappers, pluginMenuDescriptor);
								}
								else
								{
									PluginRibbonTabDescriptor pluginRibbonTabDescriptor = descriptor as PluginRibbonTabDescriptor;
									if (pluginRibbonTabDescriptor != null)
									{
										GetCommandBarItemWrappersFromRibbonTabDescriptor(window, conditionInitializer, contextMenuLocations, ribbonTabItemWrappers, pluginRibbonTabDescriptor);
									}
									else
									{
										PluginRibbonGroupDescriptor pluginRibbonGroupDescriptor = descriptor as PluginRibbonGroupDescriptor;
										if (pluginRibbonGroupDescriptor != null)
										{
											GetCommandBarItemWrappersFromRibbonGroupDescriptor(window, conditionInitializer, contextMenuLocations, ribbonGroupItemWrappers, pluginRibbonGroupDescriptor);
										}
										else
										{
											PluginSeparatorDescriptor pluginSeparatorDescriptor = descriptor as PluginSeparatorDescriptor;
											if (pluginSeparatorDescriptor != null)
											{
												// Separators only support menu, application menu,
												// quick access and toolbar locations, plus context
												// menus.
												GetCommandBarItemWrappersFromSeparatorDescriptor(target, contextMenuLocations, menuItemWrappers, applicationMenuItemWrappers, quickAccessToolbarItemWrappers, toolBarItemWrappers, pluginSeparatorDescriptor);
											}
											else
											{
												PluginToolBarDescriptor pluginToolBarDescriptor = descriptor as PluginToolBarDescriptor;
												if (pluginToolBarDescriptor != null)
												{
													// Toolbar descriptors are not turned into wrappers
													// here. They are kept so that AddPluginToolbarItems
													// can create the toolbars before items are placed in
													// them.
													toolBarDescriptors.Add(pluginToolBarDescriptor);
												}
												else
												{
													PluginPopupControlContainerDescriptor pluginPopupControlContainerDescriptor =
														descriptor as PluginPopupControlContainerDescriptor;
													if (pluginPopupControlContainerDescriptor != null)
													{
														// Popup control containers only produce application
														// menu wrappers, and the context menu flag is not
														// checked. For a context menu they are collected but
														// dropped, since that caller passes a null
														// application menu.
														GetCommandBarItemWrappersFromPopupControlContainerDescriptor(window,
															conditionInitializer, applicationMenuItemWrappers,
															pluginPopupControlContainerDescriptor);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				// Reports a hit even if every descriptor yielded nothing for this kind of bar.
				return true;
			}

			// On a miss every out list is null; the multi-target caller reads them only after a
			// true result.
			menuItemWrappers = null;
			applicationMenuItemWrappers = null;
			quickAccessToolbarItemWrappers = null;
			rightSideTabItemsToolbarWrappers = null;
			toolBarItemWrappers = null;
			toolBarDescriptors = null;
			ribbonTabItemWrappers = null;
			ribbonGroupItemWrappers = null;
			return false;
		}




		/// <summary>
		/// Adds ribbon tabs and groups that the user created through ribbon customization, read
		/// from user settings rather than from plugin descriptors. A tab or group is created for
		/// each stored descriptor, but only those with a stored location produce a wrapper.
		/// </summary>
		private static bool GetRibbonCustomizationCommandBarItemWrappers(IStudioWindow window, IEnumerable<PluginCommandBarItemTarget> targets, ref List<CommandBarItemWrapper> ribbonTabWrappers,
			ref List<CommandBarItemWrapper> ribbonGroupsWrappers)
		{
			bool itemsAdded = false;
			// Tab definitions and tab locations are kept in two separate settings groups and
			// joined by tab id.
			var ribbonTabDescriptorsSettingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsDescriptorsSettingsGroup>("Ribbon.Tabs.New");
			var ribbonTabLocationsSettingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations");
			foreach (string settingsId in ribbonTabDescriptorsSettingsGroup.GetSettingIds())
			{
				var ribbonTabDescriptor = ribbonTabDescriptorsSettingsGroup.GetSetting(settingsId);
				var ribbonTab = InternalUIFactory.Instance.CreateRibbonTab(window, ribbonTabDescriptor.Id, ribbonTabDescriptor.Name);
				var location = ribbonTabLocationsSettingsGroup.GetSetting(ribbonTabDescriptor.Id);
				// A customized tab with no saved location is skipped, and it does not count toward
				// the result.
				if (location != null)
				{
					ribbonTabWrappers.Add(new CommandBarItemWrapper(ribbonTab, location, true));
					itemsAdded = true;
				}
			}

			// Groups follow the same join as tabs, with their own pair of settings groups.
			var ribbonGroupDescriptorsSettingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsDescriptorsSettingsGroup>("Ribbon.Groups.New");
			var ribbonGroupLocationsSettingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.Locations");
			foreach (string settingsId in ribbonGroupDescriptorsSettingsGroup.GetSettingIds())
			{
				var ribbonGroupDescriptor = ribbonGroupDescriptorsSettingsGroup.GetSetting(settingsId);
				var ribbonGroup = InternalUIFactory.Instance.CreateRibbonGroup(window, ribbonGroupDescriptor.Id, ribbonGroupDescriptor.Name);
				var location = ribbonGroupLocationsSettingsGroup.GetSetting(ribbonGroupDescriptor.Id);
				if (location != null)
				{
					ribbonGroupsWrappers.Add(new CommandBarItemWrapper(ribbonGroup, location, true));
					itemsAdded = true;
				}
			}

			return itemsAdded;
		}

		/// <summary>
		/// Creates a separate popup container for each application menu location, so each placement
		/// has its own item.
		/// </summary>
		private static void GetCommandBarItemWrappersFromPopupControlContainerDescriptor(IStudioWindow window, Garletor.MultiTerm.Desktop.Platform.Extensions.IConditionInitializer conditionInitializer, List<CommandBarItemWrapper> applicationMenuItemWrappers, PluginPopupControlContainerDescriptor pluginPopupControlContainerDescriptor)
		{
			foreach (RibbonApplicationMenuLocationAttribute applicationMenuLocation in pluginPopupControlContainerDescriptor.RibbonApplicationMenuLocationAttributes)
			{
				var pluginPopupControlContainer = new PluginPopupControlContainer(window, pluginPopupControlContainerDescriptor, conditionInitializer);
				applicationMenuItemWrappers.Add(new CommandBarItemWrapper(pluginPopupControlContainer.PopupControlContainer, applicationMenuLocation, true));
			}
		}

		/// <summary>
		/// Creates a fresh separator for each location, all sharing the descriptor's id. Ordinary
		/// locations are used for normal bars, and context menu locations only when their menu id
		/// equals the target's.
		/// </summary>
		private static void GetCommandBarItemWrappersFromSeparatorDescriptor(PluginCommandBarItemTarget target, bool contextMenuLocations, List<CommandBarItemWrapper> menuItemWrappers, List<CommandBarItemWrapper> applicationMenuItemWrappers, List<CommandBarItemWrapper> quickAccessToolbarItemWrappers, List<CommandBarItemWrapper> toolBarItemWrappers, PluginSeparatorDescriptor pluginSeparatorDescriptor)
		{
			if (!contextMenuLocations)
			{
				foreach (MenuLocationAttribute locationAttribute in pluginSeparatorDescriptor.MenuLocationAttributes)
				{
					ICommandBarSeparator commandBarSeparator =
						InternalUIFactory.Instance.CreateCommandBarSeparator(pluginSeparatorDescriptor.Id);
					menuItemWrappers.Add(new CommandBarItemWrapper(commandBarSeparator, locationAttribute, true));
				}

				foreach (RibbonApplicationMenuLocationAttribute locationAttribute in pluginSeparatorDescriptor.RibbonApplicationMenuLocationAttributes)
				{
					ICommandBarSeparator commandBarSeparator =
						InternalUIFactory.Instance.CreateCommandBarSeparator(pluginSeparatorDescriptor.Id);
					applicationMenuItemWrappers.Add(new CommandBarItemWrapper(commandBarSeparator, locationAttribute, true));
				}

				foreach (RibbonQuickAccessToolbarLocationAttribute locationAttribute in pluginSeparatorDescriptor.RibbonQuickAccessToolbarLocationAttributes)
				{
					ICommandBarSeparator commandBarSeparator =
						InternalUIFactory.Instance.CreateCommandBarSeparator(pluginSeparatorDescriptor.Id);
					quickAccessToolbarItemWrappers.Add(new CommandBarItemWrapper(commandBarSeparator, locationAttribute, true));
				}

				foreach (ToolBarLocationAttribute locationAttribute in pluginSeparatorDescriptor.ToolbarLocationAttributes)
				{
					ICommandBarSeparator commandBarSeparator =
						InternalUIFactory.Instance.CreateCommandBarSeparator(pluginSeparatorDescriptor.Id);
					toolBarItemWrappers.Add(new CommandBarItemWrapper(commandBarSeparator, locationAttribute, true));
				}
			}
			else
			{
				// A descriptor is listed under every context menu it names. Filtering by target id
				// keeps only this menu's locations. Example: locations for menus "A" and "B"
				// produce one separator while "A" is built.
				foreach (ContextMenuLocationAttribute locationAttribute in pluginSeparatorDescriptor.ContextMenuLocationAttributes)
				{
					if (locationAttribute.ContextMenuId == target.Id)
					{
						ICommandBarSeparator commandBarSeparator =
							InternalUIFactory.Instance.CreateCommandBarSeparator(pluginSeparatorDescriptor.Id);
						menuItemWrappers.Add(new CommandBarItemWrapper(commandBarSeparator, locationAttribute, true));
					}
				}
			}
		}

		private static void GetCommandBarItemWrappersFromRibbonGroupDescriptor(IStudioWindow window, Garletor.MultiTerm.Desktop.Platform.Extensions.IConditionInitializer conditionInitializer, bool contextMenuLocations, List<CommandBarItemWrapper> ribbonGroupItemWrappers, PluginRibbonGroupDescriptor pluginRibbonGroupDescriptor)
		{
			if (!contextMenuLocations)
			{
				// A new ribbon group is built for each location, and the location's integration
				// location is copied so that it takes part in the z-index ordering.
				foreach (RibbonGroupLocationAttribute groupsLocationAttribute in pluginRibbonGroupDescriptor.RibbonGroupsLocationAttributes)
				{
					PluginRibbonGroup ribbonGroup = new PluginRibbonGroup(window, pluginRibbonGroupDescriptor, conditionInitializer);
					{
						ribbonGroupItemWrappers.Add(new CommandBarItemWrapper(ribbonGroup.Group, groupsLocationAttribute, true)
						{
							IntegrationLocation = groupsLocationAttribute.IntegrationLocation
						});
					}
				}
			}
		}

		private static void GetCommandBarItemWrappersFromRibbonTabDescriptor(IStudioWindow window, Garletor.MultiTerm.Desktop.Platform.Extensions.IConditionInitializer conditionInitializer, bool contextMenuLocations, List<CommandBarItemWrapper> ribbonTabItemWrappers, PluginRibbonTabDescriptor pluginRibbonTabDescriptor)
		{
			if (!contextMenuLocations)
			{
				// A new tab is built for each location. A non-empty InstanceName replaces its
				// text, and an InstanceAvailable value overrides its visibility.
				foreach (RibbonTabLocationAttribute tabLocationAttribute in pluginRibbonTabDescriptor.RibbonTabLocationAttributes)
				{
					PluginRibbonTab pluginRibbonTab = new PluginRibbonTab(window, pluginRibbonTabDescriptor, conditionInitializer);
					{
						if (!String.IsNullOrEmpty(tabLocationAttribute.InstanceName))
						{
							pluginRibbonTab.Tab.Text = tabLocationAttribute.InstanceName;
						}

						if (tabLocationAttribute.InstanceAvailable.HasValue)
						{
							pluginRibbonTab.Tab.Visible = tabLocationAttribute.InstanceAvailable.Value;
						}

						ribbonTabItemWrappers.Add(new CommandBarItemWrapper(pluginRibbonTab.Tab, tabLocationAttribute, true));
					}
				}
			}
		}

		/// <summary>
		/// Builds a separate PluginMenu for every location of every kind, so the same menu declared
		/// in several places appears as independent items.
		/// </summary>
		private static void GetCommandBarItemWrappersFromMenuDescriptor(IStudioWindow window, PluginCommandBarItemTarget target, Garletor.MultiTerm.Desktop.Platform.Extensions.IConditionInitializer conditionInitializer, bool contextMenuLocations, List<CommandBarItemWrapper> menuItemWrappers, List<CommandBarItemWrapper> applicationMenuItemWrappers, List<CommandBarItemWrapper> quickAccessToolbarItemWrappers, List<CommandBarItemWrapper> rightSideTabItemsToolbarItemWrappers, List<CommandBarItemWrapper> ribbonTabItemWrappers, List<CommandBarItemWrapper> ribbonGroupItemWrappers, List<CommandBarItemWrapper> toolBarItemWrappers, PluginMenuDescriptor pluginMenuDescriptor)
		{
			if (!contextMenuLocations)
			{
				foreach (MenuLocationAttribute menuLocationAttribute in pluginMenuDescriptor.MenuLocationAttributes)
				{
					PluginMenu pluginMenu = new PluginMenu(window, pluginMenuDescriptor, conditionInitializer);
					menuItemWrappers.Add(new CommandBarItemWrapper(pluginMenu.Menu, menuLocationAttribute, true));
				}

				foreach (RibbonApplicationMenuLocationAttribute ribbonApplicationMenuLocationAttribute in pluginMenuDescriptor.RibbonApplicationMenuLocationAttributes)
				{
					PluginMenu pluginMenu = new PluginMenu(window, pluginMenuDescriptor, conditionInitializer);
					applicationMenuItemWrappers.Add(new CommandBarItemWrapper(pluginMenu.Menu, ribbonApplicationMenuLocationAttribute, true));
				}

				foreach (RibbonQuickAccessToolbarLocationAttribute quickAccessToolbarLocationAttribute in pluginMenuDescriptor.RibbonQuickAccessToolbarLocationAttributes)
				{
					PluginMenu pluginMenu = new PluginMenu(window, pluginMenuDescriptor, conditionInitializer);
					quickAccessToolbarItemWrappers.Add(new CommandBarItemWrapper(pluginMenu.Menu, quickAccessToolbarLocationAttribute, true));
				}

				foreach (RibbonRightSideTabItemsToolbarLocationAttribute ribbonRightSideTabItemsToolbarAttribute in pluginMenuDescriptor.RibbonRightSideTabItemsToolbarLocationAttributes)
				{
					PluginMenu pluginMenu = new PluginMenu(window, pluginMenuDescriptor, conditionInitializer);
					rightSideTabItemsToolbarItemWrappers.Add(new CommandBarItemWrapper(pluginMenu.Menu, ribbonRightSideTabItemsToolbarAttribute, true));
				}

				foreach (RibbonTabLocationAttribute tabLocationAttribute in pluginMenuDescriptor.RibbonTabLocationAttributes)
				{
					PluginMenu pluginMenu = new PluginMenu(window, pluginMenuDescriptor, conditionInitializer);
					ribbonTabItemWrappers.Add(new CommandBarItemWrapper(pluginMenu.Menu, tabLocationAttribute, true));
				}

				foreach (RibbonGroupLocationAttribute groupsLocationAttribute in pluginMenuDescriptor.RibbonGroupsLocationAttributes)
				{
					PluginMenu pluginMenu = new PluginMenu(window, pluginMenuDescriptor, conditionInitializer);
					ribbonGroupItemWrappers.Add(new CommandBarItemWrapper(pluginMenu.Menu, groupsLocationAttribute, true));
				}

				foreach (ToolBarLocationAttribute toolbarLocationAttribute in pluginMenuDescriptor.ToolbarLocationAttributes)
				{
					PluginMenu pluginMenu = new PluginMenu(window, pluginMenuDescriptor, conditionInitializer);
					toolBarItemWrappers.Add(new CommandBarItemWrapper(pluginMenu.Menu, toolbarLocationAttribute, true));
				}
			}
			else
			{
				// Context menu locations count only when they name the menu being built.
				foreach (ContextMenuLocationAttribute locationAttribute in pluginMenuDescriptor.ContextMenuLocationAttributes)
				{
					if (locationAttribute.ContextMenuId == target.Id)
					{
						PluginMenu pluginMenu = new PluginMenu(window, pluginMenuDescriptor, conditionInitializer);
						menuItemWrappers.Add(new CommandBarItemWrapper(pluginMenu.Menu, locationAttribute, true));
					}
				}
			}
		}

		/// <summary>
		/// For each toolbar location a new plugin control instance is created, and its control is
		/// obtained for this window. Sizing comes from the descriptor's attribute: AutoSize, Width
		/// and Spring.
		/// </summary>
		private static void GetCommandBarItemWrappersFromCommandBarDescriptor(IStudioWindow window, bool contextMenuLocations, List<CommandBarItemWrapper> toolBarItemWrappers, PluginCommandBarControlDescriptor pluginCommandBarControlDescriptor, AbstractPluginCommandBarItemDescriptor descriptor)
		{
			if (!contextMenuLocations)
			{
				foreach (ToolBarLocationAttribute toolbarLocationAttribute in pluginCommandBarControlDescriptor.ToolbarLocationAttributes)
				{
					IPluginCommandBarControl pluginCommandBarControlExtension = (IPluginCommandBarControl)descriptor.CreateInstance();
					ICommandBarControl commandBarControl = InternalUIFactory.Instance.CreateCommandBarControl(pluginCommandBarControlDescriptor.Id, pluginCommandBarControlDescriptor.Name, pluginCommandBarControlExtension.GetControl(window));
					commandBarControl.AutoSize = pluginCommandBarControlDescriptor.CommandBarItemAttribute.AutoSize;
					commandBarControl.Width = pluginCommandBarControlDescriptor.CommandBarItemAttribute.Width;
					commandBarControl.Spring = pluginCommandBarControlDescriptor.CommandBarItemAttribute.Spring;

					toolBarItemWrappers.Add(new CommandBarItemWrapper(commandBarControl, toolbarLocationAttribute, true));
				}
			}
		}

		/// <summary>
		/// The action is fetched once from the window's action service by descriptor id. Each
		/// location then gets its own command bar action wrapping that action, with the
		/// per-location text and visibility overrides.
		/// </summary>
		private static void GetCommandBarItemWrappersFromActionDescriptor(IStudioWindow window, PluginCommandBarItemTarget target, bool contextMenuLocations, List<CommandBarItemWrapper> menuItemWrappers, List<CommandBarItemWrapper> applicationMenuItemWrappers, List<CommandBarItemWrapper> quickAccessToolbarItemWrappers, List<CommandBarItemWrapper> rightSideTabItemsToolbarItemWrappers, List<CommandBarItemWrapper> ribbonTabItemWrappers, List<CommandBarItemWrapper> ribbonGroupItemWrappers, List<CommandBarItemWrapper> toolBarItemWrappers, ActionDescriptor pluginActionDescriptor)
		{
			IAction action = window.ActionService.GetAction(pluginActionDescriptor.Id);

			if (!contextMenuLocations)
			{
				foreach (MenuLocationAttribute menuLocationAttribute in pluginActionDescriptor.MenuLocationAttributes)
				{
					// Menu and ribbon placements pass true, so an action with a popup is still
					// shown as a plain command bar action there.
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(menuLocationAttribute.InstanceName))
					{
						commandBarAction.Text = menuLocationAttribute.InstanceName;
					}

					if (menuLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = menuLocationAttribute.InstanceAvailable.Value;
					}
					menuItemWrappers.Add(new CommandBarItemWrapper(commandBarAction,
																												 menuLocationAttribute, true));
				}

				foreach (RibbonApplicationMenuLocationAttribute ribbonApplicationMenuLocationAttribute in pluginActionDescriptor.RibbonApplicationMenuLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(ribbonApplicationMenuLocationAttribute.InstanceName))
					{
						commandBarAction.Text = ribbonApplicationMenuLocationAttribute.InstanceName;
					}

					if (ribbonApplicationMenuLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = ribbonApplicationMenuLocationAttribute.InstanceAvailable.Value;
					}
					applicationMenuItemWrappers.Add(new CommandBarItemWrapper(commandBarAction,
																																		ribbonApplicationMenuLocationAttribute, true));
				}

				foreach (RibbonQuickAccessToolbarLocationAttribute quickAccessToolbarLocationAttribute in pluginActionDescriptor.RibbonQuickAccessToolbarLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(quickAccessToolbarLocationAttribute.InstanceName))
					{
						commandBarAction.Text = quickAccessToolbarLocationAttribute.InstanceName;
					}

					if (quickAccessToolbarLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = quickAccessToolbarLocationAttribute.InstanceAvailable.Value;
					}
					quickAccessToolbarItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, quickAccessToolbarLocationAttribute, true));
				}

				foreach (
					RibbonRightSideTabItemsToolbarLocationAttribute ribbonRightSideTabItemsToolbarAttribute in
						pluginActionDescriptor.RibbonRightSideTabItemsToolbarLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(ribbonRightSideTabItemsToolbarAttribute.InstanceName))
					{
						commandBarAction.Text = ribbonRightSideTabItemsToolbarAttribute.InstanceName;
					}

					if (ribbonRightSideTabItemsToolbarAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = ribbonRightSideTabItemsToolbarAttribute.InstanceAvailable.Value;
					}
					rightSideTabItemsToolbarItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, ribbonRightSideTabItemsToolbarAttribute, true));
				}

				foreach (RibbonTabLocationAttribute tabLocationAttribute in pluginActionDescriptor.RibbonTabLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(tabLocationAttribute.InstanceName))
					{
						commandBarAction.Text = tabLocationAttribute.InstanceName;
					}

					if (tabLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = tabLocationAttribute.InstanceAvailable.Value;
					}

					ribbonTabItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, tabLocationAttribute, true));
				}

				foreach (RibbonGroupLocationAttribute groupsLocationAttribute in pluginActionDescriptor.RibbonGroupsLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(groupsLocationAttribute.InstanceName))
					{
						commandBarAction.Text = groupsLocationAttribute.InstanceName;
					}

					if (groupsLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = groupsLocationAttribute.InstanceAvailable.Value;
					}

					// Ribbon group placements carry the location's integration location, which
					// makes Priority 0 and lets the z-index ordering place them.
					ribbonGroupItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, groupsLocationAttribute, true)
					{
						IntegrationLocation = groupsLocationAttribute.IntegrationLocation
					});
				}

				foreach (ToolBarLocationAttribute toolbarLocationAttribute in pluginActionDescriptor.ToolbarLocationAttributes)
				{
					// Toolbars pass false, so an IActionWithPopup gets the popup variant there.
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, false);
					if (!String.IsNullOrEmpty(toolbarLocationAttribute.InstanceName))
					{
						commandBarAction.Text = toolbarLocationAttribute.InstanceName;
					}

					if (toolbarLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = toolbarLocationAttribute.InstanceAvailable.Value;
					}

					// Whether text is shown beside the icon is set only for toolbar placements.
					commandBarAction.ShowText = toolbarLocationAttribute.ShowToolBarText;

					toolBarItemWrappers.Add(new CommandBarItemWrapper(commandBarAction,
																														toolbarLocationAttribute, true));
				}
			}
			else
			{
				foreach (ContextMenuLocationAttribute contextMenuLocation in pluginActionDescriptor.ContextMenuLocationAttributes)
				{
					if (contextMenuLocation.ContextMenuId == target.Id)
					{
						ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
						if (!String.IsNullOrEmpty(contextMenuLocation.InstanceName))
						{
							commandBarAction.Text = contextMenuLocation.InstanceName;
						}

						if (contextMenuLocation.InstanceAvailable.HasValue)
						{
							commandBarAction.Visible = contextMenuLocation.InstanceAvailable.Value;
						}

						// Stays empty unless a separator is generated, in which case it holds the
						// separator id for the action's InsertAfter.
						string separatorId = String.Empty;
						if ((contextMenuLocation.IntegrationLocation != null) && (contextMenuLocation.IntegrationLocation.IsSeparator))
						{
							// When the integration location asks for a separator, a separator
							// wrapper is added to the list before the action and the action is
							// placed after it.
							separatorId = CreateContextMenuSeparator(menuItemWrappers, commandBarAction, contextMenuLocation);
						}

						// InsertAfter points at the generated separator when one was made,
						// otherwise at the attribute's own InsertAfter.
						menuItemWrappers.Add(new CommandBarItemWrapper(commandBarAction,
																													 contextMenuLocation.Path,
																													 contextMenuLocation.InsertBefore,
																													 !String.IsNullOrEmpty(separatorId) ? separatorId : contextMenuLocation.InsertAfter,
																													 true)
						{
							IntegrationLocation = contextMenuLocation.IntegrationLocation,
						});
					}
				}
			}
		}

		/// <summary>
		/// Adds a separator wrapper for a context menu action and returns its id. The id is the
		/// action text, "_" and a new GUID, so each call yields a distinct id. The separator's
		/// z-index is one higher than the action's, so the descending order puts it first. Example:
		/// action z-index 5, separator z-index 6.
		/// </summary>
		private static string CreateContextMenuSeparator(List<CommandBarItemWrapper> menuItemWrappers, ICommandBarAction commandBarAction, ContextMenuLocationAttribute contextMenuLocation)
		{
			string separatorId = commandBarAction.Text + "_" + Guid.NewGuid().ToString();
			ICommandBarSeparator commandBarSeparator = InternalUIFactory.Instance.CreateCommandBarSeparator(separatorId);

			var separatorLocation = new DynamicLocation();
			separatorLocation.ZIndex = contextMenuLocation.IntegrationLocation.ZIndex + 1;
			separatorLocation.IsSeparator = true;
			// Clears the flag on the location object held by the descriptor. Because descriptors
			// stay cached, a later build of the same menu sees IsSeparator false and does not add
			// a separator again.
			contextMenuLocation.IntegrationLocation.IsSeparator = false;
			// InsertAfter is the id of the wrapper most recently added to the menu list, or empty
			// when the list is empty.
			menuItemWrappers.Add(new CommandBarItemWrapper(commandBarSeparator,
																										 contextMenuLocation.Path,
																										 commandBarAction.Text,
																										 (menuItemWrappers.Count > 0) ? menuItemWrappers[menuItemWrappers.Count - 1].Id : string.Empty,
																										 true) { IntegrationLocation = separatorLocation });

			return separatorId;
		}

		/// <summary>
		/// Mirrors the action descriptor handling. Ribbon group wrappers here get no integration
		/// location, and context menu wrappers use the attribute constructor with no generated
		/// separator.
		/// </summary>
		private static void GetCommandBarItemWrappersFromStaticActionDescriptor(IStudioWindow window, PluginCommandBarItemTarget target, bool contextMenuLocations, List<CommandBarItemWrapper> menuItemWrappers, List<CommandBarItemWrapper> applicationMenuItemWrappers, List<CommandBarItemWrapper> quickAccessToolbarItemWrappers, List<CommandBarItemWrapper> rightSideTabItemsToolbarItemWrappers, List<CommandBarItemWrapper> ribbonTabItemWrappers, List<CommandBarItemWrapper> ribbonGroupItemWrappers, List<CommandBarItemWrapper> toolBarItemWrappers, StaticActionDescriptor pluginStaticActionDescriptor)
		{
			// One action lookup serves every location of this descriptor.
			IAction action = window.ActionService.GetAction(pluginStaticActionDescriptor.Id);

			if (!contextMenuLocations)
			{
				foreach (MenuLocationAttribute menuLocationAttribute in pluginStaticActionDescriptor.MenuLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(menuLocationAttribute.InstanceName))
					{
						commandBarAction.Text = menuLocationAttribute.InstanceName;
					}

					if (menuLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = menuLocationAttribute.InstanceAvailable.Value;
					}
					menuItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, menuLocationAttribute, true));
				}

				foreach (RibbonApplicationMenuLocationAttribute ribbonApplicationMenuLocationAttribute in pluginStaticActionDescriptor.RibbonApplicationMenuLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(ribbonApplicationMenuLocationAttribute.InstanceName))
					{
						commandBarAction.Text = ribbonApplicationMenuLocationAttribute.InstanceName;
					}

					if (ribbonApplicationMenuLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = ribbonApplicationMenuLocationAttribute.InstanceAvailable.Value;
					}
					applicationMenuItemWrappers.Add(new CommandBarItemWrapper(commandBarAction,
																																		ribbonApplicationMenuLocationAttribute, true));
				}

				foreach (RibbonQuickAccessToolbarLocationAttribute quickAccessToolbarLocationAttribute in pluginStaticActionDescriptor.RibbonQuickAccessToolbarLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(quickAccessToolbarLocationAttribute.InstanceName))
					{
						commandBarAction.Text = quickAccessToolbarLocationAttribute.InstanceName;
					}

					if (quickAccessToolbarLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = quickAccessToolbarLocationAttribute.InstanceAvailable.Value;
					}
					quickAccessToolbarItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, quickAccessToolbarLocationAttribute, true));
				}

				foreach (RibbonRightSideTabItemsToolbarLocationAttribute ribbonRightSideTabItemsToolbarAttribute in pluginStaticActionDescriptor.RibbonRightSideTabItemsToolbarLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(ribbonRightSideTabItemsToolbarAttribute.InstanceName))
					{
						commandBarAction.Text = ribbonRightSideTabItemsToolbarAttribute.InstanceName;
					}

					if (ribbonRightSideTabItemsToolbarAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = ribbonRightSideTabItemsToolbarAttribute.InstanceAvailable.Value;
					}
					rightSideTabItemsToolbarItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, ribbonRightSideTabItemsToolbarAttribute, true));
				}

				foreach (RibbonTabLocationAttribute tabLocationAttribute in pluginStaticActionDescriptor.RibbonTabLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(tabLocationAttribute.InstanceName))
					{
						commandBarAction.Text = tabLocationAttribute.InstanceName;
					}

					if (tabLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = tabLocationAttribute.InstanceAvailable.Value;
					}
					ribbonTabItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, tabLocationAttribute, true));
				}

				foreach (RibbonGroupLocationAttribute groupsLocationAttribute in pluginStaticActionDescriptor.RibbonGroupsLocationAttributes)
				{
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
					if (!String.IsNullOrEmpty(groupsLocationAttribute.InstanceName))
					{
						commandBarAction.Text = groupsLocationAttribute.InstanceName;
					}

					if (groupsLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = groupsLocationAttribute.InstanceAvailable.Value;
					}
					ribbonGroupItemWrappers.Add(new CommandBarItemWrapper(commandBarAction, groupsLocationAttribute, true));
				}

				foreach (ToolBarLocationAttribute toolbarLocationAttribute in pluginStaticActionDescriptor.ToolbarLocationAttributes)
				{
					// Toolbar placements may get the popup variant, as for ordinary actions.
					ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, false);
					if (!String.IsNullOrEmpty(toolbarLocationAttribute.InstanceName))
					{
						commandBarAction.Text = toolbarLocationAttribute.InstanceName;
					}

					if (toolbarLocationAttribute.InstanceAvailable.HasValue)
					{
						commandBarAction.Visible = toolbarLocationAttribute.InstanceAvailable.Value;
					}

					commandBarAction.ShowText = toolbarLocationAttribute.ShowToolBarText;

					toolBarItemWrappers.Add(new CommandBarItemWrapper(commandBarAction,
																														toolbarLocationAttribute, true));
				}
			}
			else
			{
				foreach (ContextMenuLocationAttribute contextMenuLocation in pluginStaticActionDescriptor.ContextMenuLocationAttributes)
				{
					if (contextMenuLocation.ContextMenuId == target.Id)
					{
						ICommandBarAction commandBarAction = CreateCommandBarAction(window, action, true);
						if (!String.IsNullOrEmpty(contextMenuLocation.InstanceName))
						{
							commandBarAction.Text = contextMenuLocation.InstanceName;
						}

						if (contextMenuLocation.InstanceAvailable.HasValue)
						{
							commandBarAction.Visible = contextMenuLocation.InstanceAvailable.Value;
						}
						menuItemWrappers.Add(new CommandBarItemWrapper(commandBarAction,
																													 contextMenuLocation, true));
					}
				}
			}
		}

		/// <summary>
		/// Create a command bar action based on an action, keeping track of pop-ups for actions with pop-ups.
		/// When an action is added to a menu it is a normal command bar action,
		/// when added to toolbar etc a special command bar action with pop-up is needed.
		/// </summary>
		/// <param name="window"></param>
		/// <param name="action"></param>
		/// <param name="parentIsMenu"></param>
		/// <returns></returns>
		private static ICommandBarAction CreateCommandBarAction(IStudioWindow window, IAction action, bool parentIsMenu)
		{
			// Only actions that implement IActionWithPopup can get the popup variant.
			IActionWithPopup actionWithPopup = action as IActionWithPopup;
			if (!parentIsMenu && actionWithPopup != null)
			{
				return InternalUIFactory.Instance.CreateCommandBarActionWithPopup(window, actionWithPopup);
			}

			return InternalUIFactory.Instance.CreateCommandBarAction(window, action);
		}

		#endregion

		#region Private Command Bar Extension Logic Methods

		/// <summary>
		/// Buckets wrappers by path in a SortedDictionary that uses the depth comparer, so
		/// iteration visits parent paths before deeper ones.
		/// </summary>
		private static SortedDictionary<string, List<CommandBarItemWrapper>> GroupCommandBarItemWrappersByPath(IEnumerable<CommandBarItemWrapper> wrappers)
		{
			SortedDictionary<string, List<CommandBarItemWrapper>> pathDictionary = new SortedDictionary<string, List<CommandBarItemWrapper>>(new CommandBarItemPathLengthComparer());

			foreach (CommandBarItemWrapper wrapper in wrappers)
			{
				List<CommandBarItemWrapper> groupedWrappers;
				if (!pathDictionary.TryGetValue(wrapper.Path, out groupedWrappers))
				{
					groupedWrappers = new List<CommandBarItemWrapper>();

					// The first wrapper seen for a path creates that path's list; later ones
					// append to it, keeping their input order.
					pathDictionary[wrapper.Path] = groupedWrappers;
				}

				groupedWrappers.Add(wrapper);
			}

			return pathDictionary;
		}


		/// <summary>
		/// Splits wrappers by ribbon tab. The first path segment is the tab id and the rest becomes
		/// the wrapper's new path. Example: "Home/Clipboard" goes to tab "Home" with path
		/// "Clipboard", and "Home" alone gets path "". Wrappers whose tab is not in the ribbon are
		/// logged and dropped.
		/// </summary>
		private static Dictionary<IRibbonTab, List<CommandBarItemWrapper>> GroupCommandBarItemWrappersByRibbonTab(IEnumerable<CommandBarItemWrapper> wrappers, IRibbon ribbon)
		{
			Dictionary<IRibbonTab, List<CommandBarItemWrapper>> ribbonTabDictionary = new Dictionary<IRibbonTab, List<CommandBarItemWrapper>>();

			foreach (CommandBarItemWrapper wrapper in wrappers)
			{
				int separatorIndex = wrapper.Path.IndexOf('/');
				string ribbonTabId = separatorIndex != -1 ? wrapper.Path.Substring(0, separatorIndex) : wrapper.Path;
				string remainingPath = separatorIndex != -1 ? wrapper.Path.Substring(separatorIndex + 1) : "";

				// The path is rewritten before the tab lookup, so it is relative to the tab even
				// for a wrapper that is then dropped.
				wrapper.Path = remainingPath;

				// Only the ribbon's direct items are searched, and the match must also be an
				// IRibbonTab.
				IRibbonTab ribbonTab = ribbon.Items.FirstOrDefault(tab => tab.Id == ribbonTabId) as IRibbonTab;
				if (ribbonTab == null)
				{
					Log.Warn(string.Format("RibbonTab '{0}' does not exist in the current context (it is referred to by command bar item '{1}').", ribbonTabId, wrapper.CommandBarItem.Id));
				}
				else
				{
					List<CommandBarItemWrapper> groupedWrappers;
					if (!ribbonTabDictionary.TryGetValue(ribbonTab, out groupedWrappers))
					{
						groupedWrappers = new List<CommandBarItemWrapper>();

						ribbonTabDictionary[ribbonTab] = groupedWrappers;
					}

					groupedWrappers.Add(wrapper);
				}
			}

			return ribbonTabDictionary;
		}

		/// <summary>
		/// Same split as for ribbon tabs, except that the first path segment names a toolbar looked
		/// up in the toolbar manager. Unknown toolbars are logged and their wrappers dropped.
		/// </summary>
		private static Dictionary<IToolBar, List<CommandBarItemWrapper>> GroupCommandBarItemWrappersByToolBar(IEnumerable<CommandBarItemWrapper> wrappers, IToolBarManager toolBarManager)
		{
			Dictionary<IToolBar, List<CommandBarItemWrapper>> toolBarDictionary = new Dictionary<IToolBar, List<CommandBarItemWrapper>>();

			foreach (CommandBarItemWrapper wrapper in wrappers)
			{
				int separatorIndex = wrapper.Path.IndexOf('/');
				string toolBarId = separatorIndex != -1 ? wrapper.Path.Substring(0, separatorIndex) : wrapper.Path;
				string remainingPath = separatorIndex != -1 ? wrapper.Path.Substring(separatorIndex + 1) : "";

				wrapper.Path = remainingPath;

				IToolBar toolBar = toolBarManager[toolBarId];
				if (toolBar == null)
				{
					Log.Warn(string.Format("Toolbar '{0}' does not exist in the current context (it is referred to by command bar item '{1}').", toolBarId, wrapper.CommandBarItem.Id));
				}
				else
				{
					List<CommandBarItemWrapper> groupedWrappers;
					if (!toolBarDictionary.TryGetValue(toolBar, out groupedWrappers))
					{
						groupedWrappers = new List<CommandBarItemWrapper>();

						toolBarDictionary[toolBar] = groupedWrappers;
					}

					groupedWrappers.Add(wrapper);
				}
			}

			return toolBarDictionary;
		}

		/// <summary>
		/// Inserts wrappers under a root bar, one path at a time and shallowest first. For each
		/// path it resolves the bar, rebuilds an ordered list of existing and plugin items, sorts
		/// it, and inserts the plugin items at their sorted indexes.
		/// </summary>
		private static void AddPluginCommandBarItems(List<CommandBarItemWrapper> pluginCommandBarItemWrappers, ICommandBar rootCommandBar)
		{
			SortedDictionary<string, List<CommandBarItemWrapper>> pathDictionary = GroupCommandBarItemWrappersByPath(pluginCommandBarItemWrappers);

			foreach (string path in pathDictionary.Keys)
			{
				// An empty path means the root bar itself; otherwise the path is resolved beneath
				// the root.
				ICommandBar commandBar = ((!String.IsNullOrEmpty(path)) ? rootCommandBar.FindCommandBarByPath(path) : rootCommandBar);
				// If no bar exists at this path, a warning is logged and the wrappers for this
				// path are skipped, while the other paths are still processed.
				if (commandBar == null)
				{
					rootCommandBar.FindCommandBarByPath(path);
					Log.Warn(String.Format("Command bar with path '{0}' does not exist within parent command bar '{1}'.", path, rootCommandBar.Id));
					continue;
				}

				// add items that are already in the command bar
				var newCommandBarItemWrappers = new List<CommandBarItemWrapper>();
				// Each existing item becomes a non-plugin wrapper whose InsertAfter is its left
				// neighbour and whose InsertBefore is its right neighbour, so the sort keeps the
				// current order. Example: items a, b, c give b after a and before c.
				for (int n = 0; n < commandBar.Items.Count; n++)
				{
					var item = commandBar.Items[n];
					newCommandBarItemWrappers.Add(new CommandBarItemWrapper(item, path, n < commandBar.Items.Count - 1 ? commandBar.Items[n + 1].Id : null, n > 0 ? commandBar.Items[n - 1].Id : null, false));
				}

				// add plugin items
				foreach (CommandBarItemWrapper wrapper in pathDictionary[path])
				{
					// Equality is by item id. A plugin wrapper whose id is already in the list is
					// not added; its InsertBefore and InsertAfter overwrite those of the wrapper
					// already there.
					if (!newCommandBarItemWrappers.Contains(wrapper))
					{
						newCommandBarItemWrappers.Add(wrapper);
					}
					else
					{
						// update the insertbefore/insertafter information of the existing item, based on the new insertbefore/insertafter information
						var existingCommandBarItemWrapper = newCommandBarItemWrappers.Where(a => a.Id == wrapper.Id).First();
						if(existingCommandBarItemWrapper != null)
						{
							existingCommandBarItemWrapper.InsertAfter = wrapper.InsertAfter;
							existingCommandBarItemWrapper.InsertBefore = wrapper.InsertBefore;
						}
					}
				}

				TopologicalSort<CommandBarItemWrapper>.Sort(newCommandBarItemWrappers);
				// sort only the items that have an integration location, by descending z-index
				OnlyIntegrationSorter.Sort(newCommandBarItemWrappers, item => item.IntegrationLocation != null, DescendingZIndexOrderComparision);

				// insert only the plugin items; the other items already exist in the command bar
				for (int n = 0; n < newCommandBarItemWrappers.Count; n++)
				{
					// Inserting at index n works because indexes are visited in ascending order,
					// so every earlier position is already filled. Example: sorted a, P, b over
					// existing a, b inserts P at 1, giving a, P, b.
					var item = newCommandBarItemWrappers[n];
					// Non-plugin items are already in the bar and are never inserted again.
					if (!item.IsPluginItem) continue;
					commandBar.Insert(n, item.CommandBarItem);
				}
			}
		}

		/// <summary>
		/// Orders by descending z-index. At equal z-index a separator goes after a non-separator.
		/// Example: z-indexes 3 and 7 give 7 first, since 7.CompareTo(3) is 1 and puts the first
		/// item, 3, later.
		/// </summary>
		private static int DescendingZIndexOrderComparision(CommandBarItemWrapper item1, CommandBarItemWrapper item2)
		{
			if (item1.IntegrationLocation.ZIndex == item2.IntegrationLocation.ZIndex)
			{
				if (item1.IntegrationLocation.IsSeparator && !item2.IntegrationLocation.IsSeparator)
				{
					return 1;
				}

				if (!item1.IntegrationLocation.IsSeparator && item2.IntegrationLocation.IsSeparator)
				{
					return -1;
				}
			}

			return item2.IntegrationLocation.ZIndex.CompareTo(item1.IntegrationLocation.ZIndex);
		}

		#endregion

		#region CommandBarExtensionDescriptors

		/// <summary>
		/// Builds the cache on first read, and every later read returns the same dictionary.
		/// </summary>
		private static Dictionary<PluginCommandBarItemTarget, List<AbstractPluginCommandBarItemDescriptor>> CommandBarExtensionDescriptors
		{
			get
			{
				if (_lazyCommandBarExtensionDescriptors == null)
				{
					// InitDescriptors assigns the field before filling it, which AddDescriptor
					// needs since it writes through the field directly.
					InitDescriptors();
				}
				return _lazyCommandBarExtensionDescriptors;
			}
		}

		/// <summary>
		/// Walks the extension points in a fixed order. That order sets the order of descriptors in
		/// each target's list, and so the initial order of wrappers before sorting.
		/// </summary>
		private static void InitDescriptors()
		{
			_lazyCommandBarExtensionDescriptors = new Dictionary<PluginCommandBarItemTarget, List<AbstractPluginCommandBarItemDescriptor>>();

			AddExtensionDescriptors<StaticActionAttribute>((extension) => new StaticActionDescriptor(extension));
			AddExtensionDescriptors<ActionAttribute>((extension) => new ActionDescriptor(extension));

			// Both action attribute types map to ActionDescriptor, so both are handled by the same
			// action branch.
			AddExtensionDescriptors<Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute>((extension) => new ActionDescriptor(extension));

			AddExtensionDescriptors<PluginCommandBarControlAttribute>((extension) => new PluginCommandBarControlDescriptor(extension));
			AddExtensionDescriptors<PluginRibbonTabAttribute>((extention) => new PluginRibbonTabDescriptor(extention));
			AddExtensionDescriptors<PluginRibbonGroupAttribute>((extention) => new PluginRibbonGroupDescriptor(extention));

			// Both ribbon group attribute types are wrapped as PluginRibbonGroupDescriptor.
			AddExtensionDescriptors<Garletor.Desktop.IntegrationApi.Extensions.RibbonGroupAttribute>((extention) => new PluginRibbonGroupDescriptor(extention));

			AddExtensionDescriptors<PluginMenuAttribute>((extension) => new PluginMenuDescriptor(extension));
			AddExtensionDescriptors<PluginPopupControlContainerAttribute>((extension) => new PluginPopupControlContainerDescriptor(extension));
			AddExtensionDescriptors<PluginSeparatorAttribute>((extension) => new PluginSeparatorDescriptor(extension));
			AddExtensionDescriptors<PluginToolBarAttribute>((extension) => new PluginToolBarDescriptor(extension));
		}

		private static void AddExtensionDescriptors<TAttribute>(Func<IExtension, AbstractPluginCommandBarItemDescriptor> descriptorCreator)
				where TAttribute : ExtensionAttribute
		{
			// Every extension registered for the attribute type in the plugin registry yields one
			// descriptor.
			IExtensionPoint extensionPoint = StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<TAttribute>();
			foreach (IExtension extension in extensionPoint.Extensions)
			{
				AddDescriptor(descriptorCreator(extension));
			}
		}

		/// <summary>
		/// Files a descriptor under the target from its attribute's site type and site id, and
		/// again under a context menu target for each of its context menu locations. Example: a
		/// site type and id of View and "V1" plus menus "A" and "B" put it in three lists.
		/// </summary>
		private static void AddDescriptor(AbstractPluginCommandBarItemDescriptor descriptor)
		{
			List<AbstractPluginCommandBarItemDescriptor> descriptors;
			PluginCommandBarItemTarget target = new PluginCommandBarItemTarget(descriptor.CommandBarItemAttribute.TargetCommandBarSiteType,
				descriptor.CommandBarItemAttribute.TargetCommandBarSiteId);
			// The list for a target is created when the first descriptor for that target arrives.
			if (!_lazyCommandBarExtensionDescriptors.TryGetValue(target, out descriptors))
			{
				descriptors = new List<AbstractPluginCommandBarItemDescriptor>();
				_lazyCommandBarExtensionDescriptors[target] = descriptors;
			}
			descriptors.Add(descriptor);

			// The extra context menu entries let a context menu find this descriptor by its own
			// id, whatever site the attribute names.
			foreach (ContextMenuLocationAttribute location in descriptor.ContextMenuLocationAttributes)
			{
				List<AbstractPluginCommandBarItemDescriptor> contextMenuDescriptors;
				PluginCommandBarItemTarget contextMenuTarget =
					new PluginCommandBarItemTarget(location.ContextMenuId);
				if (!_lazyCommandBarExtensionDescriptors.TryGetValue(contextMenuTarget,
					out contextMenuDescriptors))
				{
					contextMenuDescriptors = new List<AbstractPluginCommandBarItemDescriptor>();
					_lazyCommandBarExtensionDescriptors[contextMenuTarget] = contextMenuDescriptors;
				}
				contextMenuDescriptors.Add(descriptor);
			}
		}

		#endregion
	}
}
