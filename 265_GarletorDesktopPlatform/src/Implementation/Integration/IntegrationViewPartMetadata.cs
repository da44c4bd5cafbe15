using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Desktop.Platform.Implementation.Integration
{
    /// <summary>
    /// Metadata of a view part a plug-in declared with the integration API attributes; it names
    /// no target view of its own (the layouts say where it goes) and the part is made by the
    /// plug-in container.
    /// </summary>
    public class IntegrationViewPartMetadata : IViewPartMetadata
    {
        public IntegrationViewPartMetadata(string id, ViewPartMetadataFlags flags, IEnumerable<DockingViewPartLayoutInfo> layouts)
        {
            Id = id;
            Flags = flags;
            Layouts = layouts ?? new List<DockingViewPartLayoutInfo>();
        }

        public string Id { get; }

        public string TargetViewId { get; set; } = string.Empty;

        public string TargetViewName { get; set; } = string.Empty;

        public string Title { get; set; }

        public string Description { get; set; }

        public Icon Icon { get; set; }

        public Type ViewPartType { get; set; }

        public ViewPartMetadataFlags Flags { get; }

        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; }
    }
}
