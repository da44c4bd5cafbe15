using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Declares a static action: an action the platform makes once, when it is first executed, and whose
    /// look (style, colours, checked state, group) is given here rather than by the action itself.
    /// </summary>
    [ExtensionPointInfo("Static actions", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StaticActionAttribute : ActionAttribute
    {
        public StaticActionAttribute()
        {
        }

        /// <summary>
        /// A static action with its id; its name, description and site are set as named values.
        /// </summary>
        public StaticActionAttribute(string id)
        {
            Id = id;
        }

        public StaticActionAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : base(id, name, description, targetCommandBarSiteType)
        {
        }

        public ActionStyle Style { get; set; }

        public bool Checked { get; set; }

        public bool Bold { get; set; }

        /// <summary>
        /// The action's group: toggle buttons of one group are checked one at a time.
        /// </summary>
        public string ActionGroup { get; set; }

        /// <summary>
        /// The text colour as an HTML colour ("#RRGGBB" or a name); empty for the default.
        /// </summary>
        public string FontColor { get; set; } = string.Empty;

        /// <summary>
        /// The background colour as an HTML colour; empty for the default.
        /// </summary>
        public string BackgroundColor { get; set; } = string.Empty;

        /// <summary>
        /// The background colour under the mouse as an HTML colour; empty for the default.
        /// </summary>
        public string HoverBackgroundColor { get; set; } = string.Empty;
    }
}
