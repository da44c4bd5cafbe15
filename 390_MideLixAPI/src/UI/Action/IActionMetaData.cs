using System;
using System.Collections.Generic;

namespace MideLix.API.UI.Action
{
    /// <summary>
    /// Describes a plug-in's action before it is created: its text, icon, size, site and locations.
    /// </summary>
    public interface IActionMetaData
    {
        string Id { get; }

        string Text { get; }

        string TooltipText { get; }

        /// <summary>
        /// The full name of the icon's manifest resource in the assembly of <see cref="ActionType"/>.
        /// </summary>
        string Icon { get; }

        ActionSize Size { get; }

        TargetSiteType TargetSiteType { get; }

        string TargetSiteId { get; }

        string Category { get; }

        Type ActionType { get; }

        IEnumerable<IActionLocation> Locations { get; }
    }
}
