using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Implementation.Integration
{
    /// <summary>
    /// Where a plug-in view part (ViewPartAttribute) is placed: in the view whose class is
    /// <see cref="LocationByType"/> (a class with ViewAttribute or BindControllerAttribute),
    /// optionally only in one layout configuration of it. A part may carry several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ViewPartLayoutAttribute : AuxiliaryExtensionAttribute
    {
        public ViewPartLayoutAttribute()
        {
        }

        public ViewPartLayoutAttribute(Type locationByType)
        {
            LocationByType = locationByType;
        }

        public Type LocationByType { get; set; }

        /// <summary>
        /// An AbstractLayoutConfiguration class; null for the view's default layout.
        /// </summary>
        public Type ConfigurationType { get; set; }

        public uint ZIndex { get; set; }

        public DockedLocation Dock { get; set; } = DockedLocation.Bottom;

        public DockingGroupStyle GroupStyle { get; set; }

        public DockingGroupStyle ParentGroupStyle { get; set; } = DockingGroupStyle.VerticalSplit;

        public bool CreateNewGroup { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int MinWidth { get; set; }

        public int MinHeight { get; set; }

        public bool Pinned { get; set; } = true;

        public bool Visible { get; set; } = true;
    }

    /// <summary>
    /// A named layout configuration of a view, which ViewPartLayoutAttribute.ConfigurationType
    /// names; it needs a public parameterless constructor.
    /// </summary>
    public abstract class AbstractLayoutConfiguration
    {
        public abstract string Id { get; }
    }
}
