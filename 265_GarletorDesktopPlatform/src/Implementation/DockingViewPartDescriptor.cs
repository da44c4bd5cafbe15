/*
 * Turns plugin extensions into descriptors for docking view configurations and docking view parts.
 * A configuration descriptor exposes its attribute's metadata and ordering hints for topological
 * sorting, and creates a new configuration instance on request. A reference wraps a descriptor and
 * creates the configuration the first time it is read. A view part descriptor reads the toolbar
 * option and the layout attributes from the extension, keeps only the layouts that apply to its
 * view, and then resolves a layout per configuration id, falling back to a "*" layout.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Implementation
{
    [DebuggerDisplay("{Name} - {Id}")]
    internal class DockingViewConfigurationDescriptor : Core.PluginFramework.Util.ITopologicalSortable
    {
        private readonly IExtension _extension;
        private readonly DockingViewConfigurationAttribute _attribute;

        public DockingViewConfigurationDescriptor(IExtension extension)
        {
            _extension = extension;
            // The cast expects the extension's attribute to be a
            // DockingViewConfigurationAttribute; any other type throws InvalidCastException here.
            _attribute = (DockingViewConfigurationAttribute)_extension.ExtensionAttribute;
        }

        public string Name => _attribute.Name;

        public string Description => _attribute.Description;

        public string Id => _attribute.Id;

        /// <summary>
        /// InsertAfter and InsertBefore are the ordering hints read by the topological sort.
        /// </summary>
        public string InsertAfter => _attribute.InsertAfter;

        public string InsertBefore => _attribute.InsertBefore;

        /// <summary>
        /// Every configuration reports the same priority of 0, so priority gives no preference
        /// between them.
        /// </summary>
        public int Priority => 0;

        public IDockingViewConfiguration CreateInstance()
        {
            // Each call creates a fresh instance; reuse of an instance happens in
            // DockingViewConfigurationReference.
            return (IDockingViewConfiguration)_extension.CreateInstance();
        }
    }
  
    internal class DockingViewConfigurationReference : IDockingViewConfigurationReference 
    {
        private readonly DockingViewConfigurationDescriptor _descriptor;
        /// <summary>
        /// Stays null until Configuration is first read.
        /// </summary>
        private IDockingViewConfiguration _lazyConfiguration;

        public DockingViewConfigurationReference(DockingViewConfigurationDescriptor descriptor)
        {
            _descriptor = descriptor;
        }

        #region IDockingViewConfigurationReference Members

        public string Id => _descriptor.Id;

        public string Name => _descriptor.Name;

        public string Description => _descriptor.Description;

        public IDockingViewConfiguration Configuration
        {
            get
            {
                // The first read creates the configuration through the descriptor; later reads
                // return that same object.
                if (_lazyConfiguration == null)
                {
                    _lazyConfiguration = _descriptor.CreateInstance();
                }
                
                return _lazyConfiguration;
            }
        }

        #endregion
    }

    /// <summary>
    /// Represents the data that was specified in a DockingViewPartAttribute of a certain ViewPart.
    /// </summary>
    internal class DockingViewPartDescriptor : ViewPartDescriptor
    {
        /// <summary>
        /// Do not remove.
        /// </summary>
        protected internal List<DockingViewPartLayoutDescriptor> LayoutDescriptors;

        private readonly DockingViewPartToolBarLocation _toolBarLocation;

        internal DockingViewPartDescriptor(string viewId, IExtension extension)
            : base(extension)
        {
            var viewPartAttribute = (ViewPartAttribute)extension.ExtensionAttribute;
            var toolBarLocationAttribs = extension.GetAuxiliaryExtensionAttributes<DockingViewPartOptionsAttribute>();
            // With no options attribute, the toolbar goes to the view part toolbar area; otherwise
            // only the first attribute found is read.
            _toolBarLocation = toolBarLocationAttribs.Length == 0
                                   ? DockingViewPartToolBarLocation.ViewPartToolBarArea
                                   : toolBarLocationAttribs[0].ToolBarLocation;

            var layoutAttribs = extension.GetAuxiliaryExtensionAttributes<DockingViewPartLayoutAttribute>();
            // The attribute count is the largest number of layouts that can be kept, so it is used
            // as the capacity.
            LayoutDescriptors = new List<DockingViewPartLayoutDescriptor>(layoutAttribs.Length);
            for (var i = 0; i < layoutAttribs.Length; i++)
            {
                var targetViewId = layoutAttribs[i].TargetViewId;
                // A layout is kept if it names this view, if the view part targets "*", or if the
                // layout names no view while the view part does. Example: for viewId "Main" and a
                // view part targeting "Main", a layout with an empty TargetViewId is kept, while
                // one targeting "Other" is dropped. If the view part targeted "*", the "Other"
                // layout would be kept as well.
                if (targetViewId == viewId ||
                    (viewPartAttribute.TargetViewId != null && viewPartAttribute.TargetViewId == "*") ||
                    (string.IsNullOrEmpty(targetViewId) && !string.IsNullOrEmpty(viewPartAttribute.TargetViewId)))
                {
                    LayoutDescriptors.Add(new DockingViewPartLayoutDescriptor(layoutAttribs[i]));
                }
            }
        }

        /// <summary>
        /// Do not remove; Needed for serialization.
        /// </summary>
        protected internal DockingViewPartDescriptor()
        {
        }

        /// <summary>
        /// The location in the UI for the view part toolbar.
        /// </summary>
        public DockingViewPartToolBarLocation ToolBarLocation => _toolBarLocation;

        /// <summary>
        /// Layout info that should be used on the default configuration
        /// </summary>
        public DockingViewPartLayoutInfo DefaultLayout => GetLayoutInfo(string.Empty);

        /// <summary>
        /// Layout info that should be used on the specified configuration
        /// </summary>
        /// <param name="configurationId">The configuration id</param>
        /// <returns>null if there is no special layout for the specified configuration</returns>
        public DockingViewPartLayoutInfo GetConfigurationSpecificLayout(string configurationId)
        {
            // Returns the same result as DefaultLayout when given an empty string.
            return GetLayoutInfo(configurationId);
        }

        private DockingViewPartLayoutInfo GetLayoutInfo(string configurationId)
        {
            // An exact id match wins first, in attribute order. DefaultLayout passes an empty
            // string, which matches layouts whose TargetConfigurationId is empty.
            foreach (var layoutDescriptor in LayoutDescriptors)
            {
                if (configurationId == layoutDescriptor.TargetConfigurationId)
                {
                    return layoutDescriptor.LayoutInfo;
                }
            }

            // With no exact match, the first layout targeting "*" is used for any configuration.
            if (LayoutDescriptors.Any(a => a.TargetConfigurationId == "*"))
            {
                var layout =
                    LayoutDescriptors.FirstOrDefault(a => a.TargetConfigurationId == "*");
                if (layout != null)
                {
                    return layout.LayoutInfo;
                }
            }
            
            // Null tells the caller that this view part has no layout for the configuration.
            return null;       
        }
    }

    /// <summary>
    /// Describes a ViewPart layout for a specific configuration
    /// </summary>
    internal class DockingViewPartLayoutDescriptor
    {
        public DockingViewPartLayoutDescriptor()
        {
            // An empty target id marks the default configuration; LayoutInfo is left null until it
            // is set.
            TargetConfigurationId = string.Empty;
        }

        public DockingViewPartLayoutDescriptor(DockingViewPartLayoutAttribute attribute)
        {
            TargetConfigurationId = attribute.TargetConfigurationId;
            // The attribute's values are copied into a new layout info, so the descriptor does not
            // keep a reference to the attribute.
            LayoutInfo = new DockingViewPartLayoutInfo
                             {
                                 DockedArea = attribute.DockedArea,
                                 InsertBefore = attribute.InsertBefore,
                                 InsertAfter = attribute.InsertAfter,
                                 PreferredLocation = attribute.PreferredLocation,
                                 PreferredGroupStyle = attribute.PreferredGroupStyle,
                                 PreferredWidth = attribute.PreferredWidth,
                                 PreferredHeight = attribute.PreferredHeight,
                                 Visible = attribute.Visible,
                                 Pinned = attribute.Pinned,
                                 MinimumWidth = attribute.MinimumWidth,
                                 MinimumHeight = attribute.MinimumHeight,
                                 CreateNewGroup = attribute.CreateNewGroup,
                                 ParentGroupStyle = attribute.ParentGroupStyle,
                             };
        }

        public string TargetConfigurationId { get; internal set; }

        public DockingViewPartLayoutInfo LayoutInfo { get; internal set; }
    }
}
