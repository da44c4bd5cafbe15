/*
 * Reads attributes off each registered action's implementation type through reflection and turns
 * them into three views: a shortcut map keyed by action ID, a list of action infos, and a list of
 * command bar placement descriptors. Every method walks the same metadata list in its stored order
 * and reflects afresh on each call, so nothing is cached and the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using SimpleInjector;
using ContextMenuLocationAttribute=Garletor.Desktop.Platform.CommandBars.Extensions.ContextMenuLocationAttribute;
using RibbonGroupLocationAttribute=Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute;
using RibbonApplicationMenuLocationAttribute=Garletor.Desktop.Platform.CommandBars.Extensions.RibbonApplicationMenuLocationAttribute;

namespace Garletor.Desktop.Platform.CommandBars;

internal class ActionsRegistry : IActionRegistry
{
	/// <summary>
	/// Holds the reference passed to the constructor, not a copy.
	/// </summary>
	private readonly IList<DependencyMetadata<IAction>> _actionsMetaData;

	public ActionsRegistry(IList<DependencyMetadata<IAction>> actionsMetaData)
	{
		_actionsMetaData = actionsMetaData;
	}

	/// <summary>
	/// Keys are action IDs, so two actions declaring the same ID make Add throw. A type without an
	/// ActionAttribute is described by its IActionMetaData instead (as the editor's actions are), whose
	/// shortcuts the action service reads from there; it is passed over here.
	/// </summary>
	public Dictionary<string, ShortcutAttribute[]> GetActionsShortCuts()
	{
		var shortcuts = new Dictionary<string, ShortcutAttribute[]>();
		foreach (var metaData in _actionsMetaData)
		{
			// The typed overload returns a ShortcutAttribute array, so the cast holds, and a type
			// with no shortcuts gives an empty array rather than null.
			var shortcutAttributes = (ShortcutAttribute[])Attribute.GetCustomAttributes(metaData.ImplementationType, typeof(ShortcutAttribute));
			// Null when the type has no ActionAttribute, which leads to the skip below.
			var actionAttribute = (ActionAttribute)Attribute.GetCustomAttribute(metaData.ImplementationType, typeof(ActionAttribute));
			if (actionAttribute == null)
			{
				continue;
			}
			// A null Id would make Add throw ArgumentNullException.
			shortcuts.Add(actionAttribute.Id, shortcutAttributes);
		}
		return shortcuts;
	}

	/// <summary>
	/// The actions that declare an ActionAttribute, in registration order.
	/// </summary>
	public IEnumerable<IActionInfo> GetActionInfos()
	{
		var actionInfos = new List<IActionInfo>();
		foreach (var metaData in _actionsMetaData)
		{
			var actionAttribute = (ActionAttribute)Attribute.GetCustomAttribute(metaData.ImplementationType, typeof(ActionAttribute));
			if (actionAttribute != null)
			{
				// Pairs the registration metadata with its attribute.
				actionInfos.Add(new RegisteredActionInfo(metaData, actionAttribute));
			}
		}
		return actionInfos;
	}

	/// <summary>
	/// Builds one descriptor per registered type. For example, a type with an ActionAttribute and
	/// two ContextMenuLocation attributes gives one descriptor with its Id set and two context menu
	/// locations.
	/// </summary>
	public List<IPluginCommandBarItemDescriptor> GetActionDescriptors()
	{
		var actionDescriptors = new List<IPluginCommandBarItemDescriptor>();
        foreach (var metaData in _actionsMetaData)
        {
            var actionDescriptor = new ActionDescriptor();
            // Returns every attribute on the type. The order they come back in sets the order of
            // locations within each list.
            var attributes = Attribute.GetCustomAttributes(metaData.ImplementationType);
            foreach (var attr in attributes)
            {
                switch (attr)
                {
                    case ActionAttribute actionAttribute:
                        actionDescriptor.Id = actionAttribute.Id;
                        actionDescriptor.TargetCommandBarSiteId = actionAttribute.TargetCommandBarSiteId;
                        actionDescriptor.TargetCommandBarSiteType = actionAttribute.TargetCommandBarSiteType;
                        break;
                    case ContextMenuLocationAttribute contextMenuLocationAttribute:
                        // The menu ID and path go through the constructor, while the insert points
                        // and customization flags are copied as properties.
                        actionDescriptor.ContextMenuLocations.Add(new ContextMenulocation(contextMenuLocationAttribute.ContextMenuId, contextMenuLocationAttribute.Path)
                        {
                            InsertBefore = contextMenuLocationAttribute.InsertBefore,
                            InsertAfter = contextMenuLocationAttribute.InsertAfter,
                            CustomizationType = contextMenuLocationAttribute.CustomizationType,
                            IsCustomItem = contextMenuLocationAttribute.IsCustomItem
                        });
                        break;
                    case RibbonApplicationMenuLocationAttribute ribbonApplicationMenuLocationAttribute:
                        actionDescriptor.RibbonApplicationMenuLocations.Add(new RibbonApplicationMenuLocation
                        {
                            Path = ribbonApplicationMenuLocationAttribute.Path,
                            InsertBefore = ribbonApplicationMenuLocationAttribute.InsertBefore,
                            InsertAfter = ribbonApplicationMenuLocationAttribute.InsertAfter
                        });
                        break;
                    // Quick access toolbar locations are stored as the attribute objects
                    // themselves, not converted into location objects.
                    case RibbonQuickAccessToolbarLocationAttribute ribbonQuickAccessToolbarLocationAttribute:
                        actionDescriptor.RibbonQuickAccessToolbarLocations.Add(ribbonQuickAccessToolbarLocationAttribute);
                        break;
                    case RibbonRightSideTabItemsToolbarLocationAttribute ribbonRightSideTabItemsToolbarLocationAttribute:
                        // Right-side tab toolbar attributes are also kept as they are.
                        actionDescriptor.RibbonRightSideTabItemsToolbarLocations.Add(ribbonRightSideTabItemsToolbarLocationAttribute);
                        break;
                    // Group locations carry InstanceAvailable and InstanceName, which the other
                    // converted locations do not.
                    case RibbonGroupLocationAttribute ribbonGroupLocationAttribute:
                        actionDescriptor.RibbonGroupLocations.Add(new RibbonGroupLocation
                        {
                            Path = ribbonGroupLocationAttribute.Path,
                            InsertBefore = ribbonGroupLocationAttribute.InsertBefore,
                            InsertAfter = ribbonGroupLocationAttribute.InsertAfter,
                            CustomizationType = ribbonGroupLocationAttribute.CustomizationType,
                            IsCustomItem = ribbonGroupLocationAttribute.IsCustomItem,
                            InstanceAvailable = ribbonGroupLocationAttribute.InstanceAvailable,
                            InstanceName = ribbonGroupLocationAttribute.InstanceName
                        });
                        break;
                    // Any other attribute, ShortcutAttribute included, leaves the descriptor
                    // unchanged.
                    default:
                        break;
                }
            }
            // Added even when no attribute matched, so a type without an ActionAttribute still
            // yields a descriptor with its Id and site left at their defaults.
            actionDescriptors.Add(actionDescriptor);
        }
		return actionDescriptors;
	}
}
