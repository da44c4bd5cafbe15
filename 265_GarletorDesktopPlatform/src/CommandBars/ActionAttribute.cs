using System;
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Declares an action: its text, icon, size, site and category.
    /// </summary>
    [ExtensionPointInfo("Actions", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : AbstractCommandBarItemAttribute
    {
        public ActionAttribute()
        {
        }

        public ActionAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : base(id, name, description, targetCommandBarSiteType)
        {
        }

        /// <summary>
        /// The category the action is listed under, e.g. in the keyboard shortcuts settings.
        /// </summary>
        /// <summary>
        /// How the action is drawn.
        /// </summary>
        public ActionStyle Style { get; set; }

        /// <summary>
        /// Text colour as an HTML colour ("#RRGGBB" or a name); empty for the default.
        /// </summary>
        public string FontColor { get; set; } = string.Empty;

        /// <summary>
        /// Background colour as an HTML colour; empty for the default.
        /// </summary>
        public string BackgroundColor { get; set; } = string.Empty;

        /// <summary>
        /// Background colour under the mouse as an HTML colour; empty for the default.
        /// </summary>
        public string HoverBackgroundColor { get; set; } = string.Empty;

        public bool Bold { get; set; }

        public bool Checked { get; set; }

        /// <summary>
        /// Actions of one group are mutually exclusive, like radio buttons.
        /// </summary>
        public string ActionGroup { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// False for an action whose shortcut the user cannot change.
        /// </summary>
        public bool CanChangeShortcut { get; set; } = true;

        /// <summary>
        /// False for an action that is not listed to the user.
        /// </summary>
        public bool VisibleToUsers { get; set; } = true;
    }
}
