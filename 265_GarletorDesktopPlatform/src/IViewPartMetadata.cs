using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Describes a view part before it is made: the view it goes in, how it is laid out and its class.
    /// </summary>
    public interface IViewPartMetadata
    {
        string Id { get; }

        /// <summary>
        /// The id of the view the part goes in; "*" for every view.
        /// </summary>
        string TargetViewId { get; }

        string TargetViewName { get; }

        string Title { get; set; }

        string Description { get; set; }

        Icon Icon { get; set; }

        Type ViewPartType { get; }

        ViewPartMetadataFlags Flags { get; }

        IEnumerable<DockingViewPartLayoutInfo> Layouts { get; }
    }
}
