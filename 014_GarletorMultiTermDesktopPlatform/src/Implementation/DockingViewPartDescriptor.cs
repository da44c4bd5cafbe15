/*
 * Describes a view part for one docking view, keeping only the layout attributes that apply to
 * that view, and picks a layout per configuration id. GetLayoutInfo prefers an exact configuration
 * match, then a "*" wildcard layout, and otherwise returns null; DefaultLayout asks for the empty
 * configuration id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    internal class DockingViewPartDescriptor : ViewPartDescriptor
    {
        protected internal List<DockingViewPartLayoutDescriptor> LayoutDescriptors;

        private readonly DockingViewPartToolBarLocation _toolBarLocation;

        internal DockingViewPartDescriptor(string viewId, IExtension extension)
            : base(extension)
        {
            var attribute = (ViewPartAttribute)extension.ExtensionAttribute;
            var auxAttributes = extension.GetAuxiliaryExtensionAttributes<DockingViewPartOptionsAttribute>();
            // Only the first options attribute counts; without one the toolbar stays in the view part's own area.
            _toolBarLocation = auxAttributes.Length > 0 ? auxAttributes[0].ToolBarLocation : DockingViewPartToolBarLocation.ViewPartToolBarArea;

            var attributes = extension.GetAuxiliaryExtensionAttributes<DockingViewPartLayoutAttribute>();
            LayoutDescriptors = new List<DockingViewPartLayoutDescriptor>(attributes.Length);
            for (int i = 0; i < attributes.Length; i++)
            {
                var targetViewId = attributes[i].TargetViewId;
                // A layout is kept when it names this view, when the part itself targets "*" (then
                // every layout is kept), or when the layout names no view but the part names one.
                // E.g. with part target "A" and layout target null, the layout is kept for any
                // viewId.
                if (targetViewId == viewId ||
                    (attribute.TargetViewId != null && attribute.TargetViewId == "*") ||
                    (string.IsNullOrEmpty(targetViewId) && !string.IsNullOrEmpty(attribute.TargetViewId)))
                {
                    LayoutDescriptors.Add(new DockingViewPartLayoutDescriptor(attributes[i]));
                }
            }
        }

        /// <summary>
        /// Leaves LayoutDescriptors null, so code using this constructor must assign it before any
        /// layout lookup.
        /// </summary>
        protected internal DockingViewPartDescriptor()
        {
        }

        public DockingViewPartToolBarLocation ToolBarLocation
        {
            get { return _toolBarLocation; }
        }

        public DockingViewPartLayoutInfo DefaultLayout
        {
            get { return GetLayoutInfo(String.Empty); }
        }

        public DockingViewPartLayoutInfo GetConfigurationSpecificLayout(string configurationId)
        {
            return GetLayoutInfo(configurationId);
        }

        private DockingViewPartLayoutInfo GetLayoutInfo(string configurationId)
        {
            foreach (DockingViewPartLayoutDescriptor desc in LayoutDescriptors)
            {
                // Plain string equality: a layout whose TargetConfigurationId is null never
                // matches the empty id used by DefaultLayout.
                if (configurationId == desc.TargetConfigurationId)
                {
                    return desc.LayoutInfo;
                }
            }
            // Wildcard fallback, used only when no exact match exists; the first "*" layout in
            // list order wins.
            if(LayoutDescriptors.Any(a => a.TargetConfigurationId == "*"))
            {
                var descriptor = LayoutDescriptors.FirstOrDefault(a => a.TargetConfigurationId == "*");
                if (descriptor != null)
                {
                    return descriptor.LayoutInfo;
                }
            }
            return null;
        }
    }
}
