/*
 * Event data naming which properties of an action changed. Raisers can pass one of the static
 * instances, each built from a single ActionProperties value, or build their own from a combined
 * value. Handlers then ask ContainsProperty about the property they care about instead of
 * comparing Properties for equality, so one handler works for both kinds.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.Interfaces.CommandBars
{
    /// <summary>
    /// Tells which properties of an action changed. The shared instances name one property each.
    /// </summary>
    public class ActionPropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// These instances are shared and their Properties has no setter, so one object can be
        /// passed to any number of handlers without one of them changing what another sees.
        /// </summary>
        public static readonly ActionPropertyChangedEventArgs Text = new ActionPropertyChangedEventArgs(ActionProperties.Text);
        public static readonly ActionPropertyChangedEventArgs ToolTipText = new ActionPropertyChangedEventArgs(ActionProperties.ToolTipText);
        public static readonly ActionPropertyChangedEventArgs Icon = new ActionPropertyChangedEventArgs(ActionProperties.Icon);
        public static readonly ActionPropertyChangedEventArgs Shortcuts = new ActionPropertyChangedEventArgs(ActionProperties.Shortcuts);
        public static readonly ActionPropertyChangedEventArgs Enabled = new ActionPropertyChangedEventArgs(ActionProperties.Enabled);
        public static readonly ActionPropertyChangedEventArgs Available = new ActionPropertyChangedEventArgs(ActionProperties.Available);
        public static readonly ActionPropertyChangedEventArgs Style = new ActionPropertyChangedEventArgs(ActionProperties.Style);
        public static readonly ActionPropertyChangedEventArgs Checked = new ActionPropertyChangedEventArgs(ActionProperties.Checked);
        public static readonly ActionPropertyChangedEventArgs ActionGroup = new ActionPropertyChangedEventArgs(ActionProperties.ActionGroup);
        public static readonly ActionPropertyChangedEventArgs ShowText = new ActionPropertyChangedEventArgs(ActionProperties.ShowText);
        public static readonly ActionPropertyChangedEventArgs PopupControl = new ActionPropertyChangedEventArgs(ActionProperties.PopupControl);
        public static readonly ActionPropertyChangedEventArgs Size = new ActionPropertyChangedEventArgs(ActionProperties.Size);
        public static readonly ActionPropertyChangedEventArgs FontColor = new ActionPropertyChangedEventArgs(ActionProperties.FontColor);
        public static readonly ActionPropertyChangedEventArgs BackgroundColor = new ActionPropertyChangedEventArgs(ActionProperties.BackgroundColor);
        public static readonly ActionPropertyChangedEventArgs Bold = new ActionPropertyChangedEventArgs(ActionProperties.Bold);
        public static readonly ActionPropertyChangedEventArgs HoverBackgroundColor = new ActionPropertyChangedEventArgs(ActionProperties.HoverBackgroundColor);

        /// <summary>
        /// Any combination can be passed, such as ActionProperties.Text | ActionProperties.Icon, to
        /// report several changes in one event.
        /// </summary>
        public ActionPropertyChangedEventArgs(ActionProperties properties)
        {
            Properties = properties;
        }

        public ActionProperties Properties { get; }

        /// <summary>
        /// True when the given property is among those that changed.
        /// </summary>
        public bool ContainsProperty(ActionProperties property)
        {
            // The test is bitwise and true when any bit of the argument is set in Properties. With
            // a nonzero Icon, args built from Text | Icon answer true for Icon and for Icon |
            // Enabled, and an argument of 0 always gives false.
            return (Properties & property) != 0;
        }
    }
}
