using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Where a view part declared through the integration API is placed: in the view whose class is
    /// <see cref="LocationByType"/> (a class with a view attribute or a bound controller attribute),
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
        /// An <see cref="AbstractLayoutConfiguration"/> class; null for the view's default layout.
        /// </summary>
        public Type ConfigurationType { get; set; }

        public uint ZIndex { get; set; }

        public DockedLocation Dock { get; set; } = DockedLocation.Bottom;

        public DockingGroupStyle GroupStyle { get; set; }

        /// <summary>
        /// Defaults as those of <see cref="DockingViewPartLayoutInfo"/>.
        /// </summary>
        public DockingGroupStyle ParentGroupStyle { get; set; } = DockingGroupStyle.VerticalSplit;

        public bool CreateNewGroup { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int MinWidth { get; set; }

        public int MinHeight { get; set; }

        public bool Pinned { get; set; } = true;

        public bool Visible { get; set; } = true;
    }
}
