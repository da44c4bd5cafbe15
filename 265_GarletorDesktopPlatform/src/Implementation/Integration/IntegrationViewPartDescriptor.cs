using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;

namespace Garletor.Desktop.Platform.Implementation.Integration
{
    /// <summary>
    /// Describes the view part of a plug-in extension: a ViewPart extension is placed by its
    /// ViewPartLayoutAttributes (at least one is required); a View extension becomes one part
    /// filling the centre of its view, with the id "&lt;view id&gt;_ViewPart". Any other
    /// extension is rejected.
    /// </summary>
    public class IntegrationViewPartDescriptor
    {
        private readonly IExtension _extension;

        public IntegrationViewPartDescriptor(IExtension extension)
        {
            _extension = extension;
            Layouts = new List<DockingViewPartLayoutInfo>();

            if (extension.ExtensionAttribute is ViewPartAttribute viewPartAttribute)
            {
                InitFromViewPartExtension(viewPartAttribute, extension);
            }
            else if (extension.ExtensionAttribute is ViewAttribute viewAttribute)
            {
                InitFromViewExtension(viewAttribute, extension);
            }
            else
            {
                throw new ArgumentException(string.Format("Cannot create a viewpart for the type {0}", extension.ExtensionType), nameof(extension));
            }
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public Icon Icon { get; private set; }

        public Keys Shortcut { get; private set; }

        public uint ZIndex { get; private set; }

        public List<DockingViewPartLayoutInfo> Layouts { get; }

        /// <summary>
        /// A new instance of the part: the extension type itself when it is a view part, else the
        /// view part its extension builder makes.
        /// </summary>
        public IViewPart CreateInstance()
        {
            if (typeof(IViewPart).IsAssignableFrom(_extension.ExtensionType))
            {
                return _extension.CreateInstance() as IViewPart;
            }

            return ExtensionsFactory.Create<IViewPart>(_extension);
        }

        private void InitFromViewExtension(ViewAttribute attribute, IExtension extension)
        {
            Id = attribute.Id + "_ViewPart";
            Name = attribute.Name;
            Description = attribute.Description;
            Icon = attribute.Icon != null ? extension.Plugin.GetPluginResource<Icon>(attribute.Icon) : null;
            ZIndex = 0;
            Layouts.Add(new DockingViewPartLayoutInfo
            {
                DockedArea = DockedArea.ContentArea,
                InsertAfter = string.Empty,
                InsertBefore = string.Empty,
                TargetConfigurationId = string.Empty,
                CreateNewGroup = true,
                PreferredWidth = 500,
                PreferredHeight = 250,
                Visible = true,
                PreferredLocation = DockedLocation.Center
            });
        }

        private void InitFromViewPartExtension(ViewPartAttribute attribute, IExtension extension)
        {
            Id = attribute.Id;
            Name = attribute.Name;
            Description = attribute.Description;
            Icon = attribute.Icon != null ? extension.Plugin.GetPluginResource<Icon>(attribute.Icon) : null;

            var layoutAttributes = extension.GetAuxiliaryExtensionAttributes<ViewPartLayoutAttribute>();
            if (!layoutAttributes.Any())
            {
                throw new InvalidOperationException(string.Format("A view part must be decorated with a {0} attribute.", typeof(ViewPartLayoutAttribute)));
            }

            foreach (var layout in layoutAttributes)
            {
                ZIndex = layout.ZIndex;
                Layouts.Add(new DockingViewPartLayoutInfo
                {
                    DockedArea = DockedArea.ContentArea,
                    InsertAfter = string.Empty,
                    InsertBefore = string.Empty,
                    TargetConfigurationId = GetConfigurationId(layout.ConfigurationType),
                    CreateNewGroup = layout.CreateNewGroup,
                    PreferredWidth = layout.Width,
                    PreferredHeight = layout.Height,
                    MinimumWidth = layout.MinWidth,
                    MinimumHeight = layout.MinHeight,
                    Pinned = layout.Pinned,
                    Visible = layout.Visible,
                    ParentGroupStyle = layout.ParentGroupStyle,
                    PreferredGroupStyle = layout.GroupStyle,
                    PreferredLocation = layout.Dock
                });
            }
        }

        /// <summary>
        /// Empty when no type is given or the type is not a layout configuration; a given type is
        /// instantiated, so it needs a public parameterless constructor.
        /// </summary>
        private static string GetConfigurationId(Type configurationType)
        {
            if (configurationType == null)
            {
                return string.Empty;
            }

            return (Activator.CreateInstance(configurationType) as AbstractLayoutConfiguration)?.Id ?? string.Empty;
        }
    }
}
