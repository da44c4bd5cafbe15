using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Platform.Interfaces.CommandBars
{
    /// <summary>
    /// Describes an action before it is created: its text, icon, size, site, category and where it is shown.
    /// </summary>
    public interface IActionMetaData
    {
        string Id { get; }

        string Text { get; }

        string TooltipText { get; }

        Icon Icon { get; }

        ActionSize Size { get; }

        PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; }

        string TargetCommandBarSiteId { get; }

        string Category { get; }

        bool CanChangeShortcut { get; }

        bool VisibleToUsers { get; }

        Type ActionType { get; }

        IEnumerable<IActionLocation> Locations { get; }
    }
}
