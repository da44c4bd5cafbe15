using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// The metadata of a view part its view makes at run time (one per document or session it shows), which no
    /// registry lists: its id and flags; no target view or layouts of its own, so the view places it in its centre.
    /// </summary>
    public class DynamicViewPartMetadata : IViewPartMetadata
    {
        public DynamicViewPartMetadata(string id, ViewPartMetadataFlags flags)
        {
            Id = id;
            Flags = flags;
        }

        public string Id { get; }

        public string TargetViewId => null;

        public string TargetViewName => null;

        public string Title { get; set; }

        public string Description { get; set; }

        public Icon Icon { get; set; }

        /// <summary>
        /// Null: the part is made by its view, not from the metadata.
        /// </summary>
        public Type ViewPartType => null;

        public ViewPartMetadataFlags Flags { get; }

        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = Array.Empty<DockingViewPartLayoutInfo>();
    }
}
