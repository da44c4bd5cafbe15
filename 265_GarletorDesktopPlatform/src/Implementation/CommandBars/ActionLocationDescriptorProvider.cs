/*
 * Converts the locations an action declares through the public UI API into the platform's own
 * action locations. A context-menu location is split into its individual target flags, and each
 * flag becomes a named context menu with a fixed item to insert after. A ribbon-group location is
 * matched by Id against a lazily built descriptor list that combines container-registered ribbon
 * group descriptors with adapted plugin ribbon groups, and it yields one location for each
 * placement of the matched group. Any exception during conversion is logged and produces an empty
 * result, and the same descriptor list is also returned directly to callers.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using System;
using System.Collections.Generic;
using System.Linq;
using MideLix.API.UI;
using MideLix.API.UI.Action;
using IActionLocation = Garletor.Platform.Interfaces.CommandBars.IActionLocation;
using IActionMetaData = MideLix.API.UI.Action.IActionMetaData;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class ActionLocationDescriptorProvider : IActionLocationDescriptorProvider
    {
        private readonly IContainer _container;
        private readonly IPluginContainer _pluginContainer;
        private readonly ILogger<ActionLocationDescriptorProvider> _logger;

        /// <summary>
        /// Stays null until Descriptors is first read, and is then built once and reused for the
        /// lifetime of this instance.
        /// </summary>
        private List<IPluginCommandBarItemDescriptor> _lazyDescriptors;
        public ActionLocationDescriptorProvider(IContainer container, IPluginContainer pluginContainer, ILogger<ActionLocationDescriptorProvider> logger)
        {
            _container = container;
            _pluginContainer = pluginContainer;
            _logger = logger;
        }

        private List<IPluginCommandBarItemDescriptor> Descriptors
        {
            get
            {
                if (_lazyDescriptors != null)
                {
                    return _lazyDescriptors;
                }
                _lazyDescriptors = new List<IPluginCommandBarItemDescriptor>();
                // Container descriptors are added before plugin groups, so when two entries share
                // an Id, the Find in GetForAction returns the container one.
                _lazyDescriptors.AddRange(_container.GetAllInstancesFor<IRibbonGroupDescriptor>());

                IEnumerable<IRibbonGroup> publicApiGroups = _pluginContainer.GetAllInstancesFor<IRibbonGroup>();
                foreach (var d in publicApiGroups)
                {
                    // Each plugin group is wrapped in an adapter so that it fits the common
                    // descriptor list and can be matched by Id alongside the native descriptors.
                    _lazyDescriptors.Add(new Adapters.PublicRibbonGroupAdapter(d));
                }
              
                return _lazyDescriptors;
            }
        }

        public IEnumerable<IActionLocation> GetForAction(IActionMetaData action)
        {
            try
            {
                // Gives the insert-after item for each target, and its keys are the same targets
                // that LocationNameFromTarget names. A flag without a key here makes the indexer
                // throw, and the catch below turns that into an empty result.
                Dictionary<ActionLocationTargets, string> contextMenuDescriptors = new Dictionary<ActionLocationTargets, string>
                {
                    { ActionLocationTargets.Concordance, string.Empty },
                    { ActionLocationTargets.Editor, "LockSegmentAction" },
                    { ActionLocationTargets.DocumentExplorer, string.Empty },
                    { ActionLocationTargets.Spelling, string.Empty },
                    { ActionLocationTargets.Translationmemory, string.Empty },
                    { ActionLocationTargets.FileListView, "RevertToXliffAction" },
                    { ActionLocationTargets.FolderTree, string.Empty },
                    { ActionLocationTargets.ProjectView, "CloseProjectAction" }
                };

                // Each defined enum value is tested against the menu flags. For example, a
                // ContextMenuId that combines Editor and ProjectView produces two locations,
                // inserted after "LockSegmentAction" and "CloseProjectAction" respectively.
                Array actionLocationsTargets = Enum.GetValues(typeof(ActionLocationTargets));

                List<IActionLocation> actionLocations = new List<IActionLocation>();
                foreach (MideLix.API.UI.Action.IActionLocation actionLocation in action.Locations)
                {
                    if(actionLocation is ContextMenuLocation contextMenuLocation)
                    {
                        foreach(ActionLocationTargets target in actionLocationsTargets)
                        {
                            if(contextMenuLocation.ContextMenuId.HasFlag(target))
                            {
                                string locationName = LocationNameFromTarget(target);
                                ContextMenulocation newLocation = new ContextMenulocation
                                {
                                    ContextMenuId = locationName,
                                    InsertAfter = contextMenuDescriptors[target]
                                };
                                actionLocations.Add(newLocation);
                            }
                        }
                    }
                    if (actionLocation is MideLix.API.UI.Action.RibbonGroupLocation ribbonGroupAPILocation)
                    {
                        // An Id that matches no entry adds nothing. When several entries share an
                        // Id, only the first in list order is used.
                        IPluginCommandBarItemDescriptor descriptor = Descriptors.Find((d) => d.Id == ribbonGroupAPILocation.RibbonGroupId);
                        if (descriptor != null)
                        {
                            // A matched entry adds locations only if it is an
                            // IRibbonGroupDescriptor, because only that type supplies the
                            // RibbonGroupLocations that are copied below.
                            if(descriptor is IRibbonGroupDescriptor ribbonGroupDescriptor)
                            {
                                // Adds one location per placement of the group, with the group Id
                                // appended to the placement path: a placement path "P" and group
                                // Id "G" give "P/G". The action text becomes the instance name,
                                // and the insert and integration settings are copied unchanged.
                                foreach(Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation location in ribbonGroupDescriptor.RibbonGroupLocations)
                                {
                                    actionLocations.Add(
                                        new Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                                        {
                                            Path = $"{location.Path}/{ribbonGroupDescriptor.Id}",
                                            InstanceAvailable = true,
                                            InstanceName = action.Text,
                                            IsCustomItem = location.IsCustomItem,
                                            InsertBefore = location.InsertBefore,
                                            InsertAfter = location.InsertAfter,
                                            IntegrationLocation = location.IntegrationLocation
                                        });
                                }
                            }
                        }
                    }
                }
                return actionLocations;
            }
            catch (Exception ex)
            {
                // A failure anywhere discards every location gathered so far for this action, not
                // only the one that failed.
                _logger.LogError(ex, "Error getting action locations for action {0}, no suitable target location was found!", action.Id);
                return Enumerable.Empty<IActionLocation>();
            }
        }

        public IEnumerable<IPluginCommandBarItemDescriptor> GetPluginCommandBarItemDescriptors()
        {
            // Returns the cached list itself, so every caller sees the same instance. The first
            // call, here or in GetForAction, is the one that builds it.
            return Descriptors;
        }

        private static string LocationNameFromTarget(ActionLocationTargets target)
        {
            switch (target)
            {
                case ActionLocationTargets.Concordance:
                    return "ConcordanceSearchViewPartContextMenu";
                case ActionLocationTargets.Editor:
                    return "EditorView_DocumentContextMenu";
                case ActionLocationTargets.DocumentExplorer:
                    return "EditorView_DocumentExplorer_ContextMenu";
                case ActionLocationTargets.Spelling:
                    return "TranslationEditor_SpellingSuggestionContextMenu";
                case ActionLocationTargets.Translationmemory:
                    return "TranslationMemoryViewPartContextMenu";
                case ActionLocationTargets.FileListView:
                    return "FilesView_FileListViewPart_ContextMenu";
                case ActionLocationTargets.FolderTree:
                    return "FilesView_FolderTreeViewPart_ContextMenu";
                case ActionLocationTargets.ProjectView:
                    return "ProjectsView_ProjectsListViewPart_ContextMenu";
                default:
                    // Reaching this inside GetForAction is caught there, so the action ends up
                    // with no locations at all.
                    throw new NotSupportedException($"Unknown context menu target {target}");
            }
        }
    }
}
