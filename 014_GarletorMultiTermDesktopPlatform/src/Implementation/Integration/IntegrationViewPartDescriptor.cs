/*
 * Builds a docking view-part descriptor from an integration-API extension. A ViewPartAttribute
 * extension gets one layout descriptor per ViewPartLayoutAttribute on its type, with the target
 * configuration resolved through GetConfigurationId. A ViewAttribute extension gets a suffixed Id
 * and a single fixed layout centred in the content area. Any other attribute makes construction
 * throw. IsIntegration tells such references apart from other view part references by their type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Integration
{
    // The integration API's attributes, not the platform's own of the same names in the enclosing namespace.
    using ViewAttribute = Garletor.Desktop.IntegrationApi.Extensions.ViewAttribute;
    using ViewPartAttribute = Garletor.Desktop.IntegrationApi.Extensions.ViewPartAttribute;

    internal class IntegrationViewPartDescriptor : DockingViewPartDescriptor
    {
        /// <summary>
        /// Extension is stored before either initialiser runs. The attribute's type alone picks the
        /// branch, and ExtensionType is named in the message when neither matches.
        /// </summary>
        public IntegrationViewPartDescriptor(string viewId, IExtension extension)
        {
            Extension = extension;

            if (extension.ExtensionAttribute is ViewPartAttribute)
            {
                InitFromViewPartExtension((ViewPartAttribute)extension.ExtensionAttribute, extension);
            }
            else if (extension.ExtensionAttribute is ViewAttribute)
            {
                InitFromViewExtension((ViewAttribute)extension.ExtensionAttribute, extension);
            }
            else
            {
                throw new Exception(string.Format("Cannot create a viewpart for the type {0}", extension.ExtensionType));
            }
        }

        public UInt32 ZIndex { get; set; }

        /// <summary>
        /// Creates a throwaway instance of the configuration type through its public parameterless
        /// constructor only to read its Id, so a type without one makes Activator.CreateInstance
        /// throw. A null type, or one that is not an AbstractLayoutConfiguration, yields the empty
        /// string.
        /// </summary>
        private static string GetConfigurationId(Type targetConfigurationType)
        {
            if (targetConfigurationType == null)
            {
                return string.Empty;
            }

            AbstractLayoutConfiguration layoutConfiguration = Activator.CreateInstance(targetConfigurationType) as AbstractLayoutConfiguration;
            if (layoutConfiguration == null)
            {
                return string.Empty;
            }

            return layoutConfiguration.Id;
        }

        private void InitFromViewExtension(ViewAttribute integrationViewAttribute, IExtension extension)
        {
            // The suffix keeps the view part's Id apart from the view's own: a view Id of "Terms"
            // becomes "Terms_ViewPart". No layout attributes are read here. The single layout is
            // fixed at 500 by 250, in a new group, visible and centred, with ZIndex 0 and an empty
            // target configuration Id.
            Id = integrationViewAttribute.Id + "_ViewPart";
            Name = integrationViewAttribute.Name;
            Description = integrationViewAttribute.Description;
            Icon = integrationViewAttribute.Icon != null ? extension.Plugin.GetPluginResource<Icon>(integrationViewAttribute.Icon) : null;
            Shortcut = integrationViewAttribute.Shortcut;

            LayoutDescriptors = new List<DockingViewPartLayoutDescriptor>();
            ZIndex = 0;
            LayoutDescriptors.Add(new DockingViewPartLayoutDescriptor
            {
                TargetConfigurationId = string.Empty,
                LayoutInfo = new DockingViewPartLayoutInfo
                {
                    DockedArea = DockedArea.ContentArea,
                    InsertAfter = string.Empty,
                    InsertBefore = string.Empty,
                    CreateNewGroup = true,
                    PreferredWidth = 500,
                    PreferredHeight = 250,
                    Visible = true,
                    PreferredLocation = DockedLocation.Center
                }
            });
        }

        private void InitFromViewPartExtension(ViewPartAttribute integrationViewPartAttribute, IExtension extension)
        {
            this.Id = integrationViewPartAttribute.Id;
            this.Name = integrationViewPartAttribute.Name;
            this.Description = integrationViewPartAttribute.Description;
            this.Icon = integrationViewPartAttribute.Icon != null ? extension.Plugin.GetPluginResource<Icon>(integrationViewPartAttribute.Icon) : null;
            this.Shortcut = integrationViewPartAttribute.Shortcut;
            
            IEnumerable<ViewPartLayoutAttribute> viewPartLayoutAttributes = extension.ExtensionType.GetAttributes<ViewPartLayoutAttribute>();
            // Throws unless the extension type carries at least one ViewPartLayoutAttribute, so a
            // view part always ends up with one or more layout descriptors.
            if(!viewPartLayoutAttributes.Any())
            {
                throw new Exception(string.Format("A view part must be decorated with a {0} attribute.", typeof(ViewPartLayoutAttribute)));
            }

            this.LayoutDescriptors = new List<DockingViewPartLayoutDescriptor>();
            foreach (var viewPartLayoutAttribute in viewPartLayoutAttributes)
            {
                // ZIndex is overwritten on each pass, so with several layout attributes the last
                // one enumerated wins: ZIndex 1 then 3 leaves 3.
                this.ZIndex = viewPartLayoutAttribute.ZIndex;
                // Each layout is docked in the content area with empty InsertAfter and
                // InsertBefore, whatever the attribute says. Dock maps to PreferredLocation and
                // GroupStyle to PreferredGroupStyle.
                this.LayoutDescriptors.Add(new DockingViewPartLayoutDescriptor
                {
                    TargetConfigurationId = GetConfigurationId(viewPartLayoutAttribute.ConfigurationType),
                    LayoutInfo = new DockingViewPartLayoutInfo
                    {
                        DockedArea = DockedArea.ContentArea,
                        InsertAfter = string.Empty,
                        InsertBefore = string.Empty,
                        CreateNewGroup = viewPartLayoutAttribute.CreateNewGroup,
                        PreferredWidth = viewPartLayoutAttribute.Width,
                        PreferredHeight = viewPartLayoutAttribute.Height,
                        MinimumWidth = viewPartLayoutAttribute.MinWidth,
                        MinimumHeight = viewPartLayoutAttribute.MinHeight,
                        Pinned = viewPartLayoutAttribute.Pinned,
                        Visible = viewPartLayoutAttribute.Visible,
                        ParentGroupStyle = viewPartLayoutAttribute.ParentGroupStyle,
                        PreferredGroupStyle = viewPartLayoutAttribute.GroupStyle,
                        PreferredLocation = viewPartLayoutAttribute.Dock
                    }
                });
            }
        }
    }

    internal static class ViewPartExtensions
    {
        /// <summary>
        /// True only for references created as IntegrationPluginViewPartReference or a subclass of
        /// it.
        /// </summary>
        public static bool IsIntegration(this IViewPartReference viewPartReference)
        {
            return viewPartReference is IntegrationPluginViewPartReference;
        }
    }
}
