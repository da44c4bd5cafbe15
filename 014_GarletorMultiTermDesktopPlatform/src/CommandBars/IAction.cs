using System;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines the size of an action.
    /// </summary>
    /// <remarks>
    /// <para>The <see cref="ActionSize"/> enumeration is used by the <see cref="IAction"/> 
    /// for which <see cref="IAction.Style"/> is not equal to <see cref="ActionStyle.PushButton"/>.</para>
    /// <para>Studio will ignore this property for toolbar buttons, since toolbar buttons always have an icon.</para>
    /// </remarks>
    public enum ActionSize
    {
        /// <summary>
        /// The default action size.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Display the action's icon only.
        /// </summary>
        ImageOnly = 1,
        /// <summary>
        /// Display the action's icon and label.
        /// </summary>
        Normal = 2,
        /// <summary>
        /// Display the action's icon and label in a larger button.
        /// </summary>
        Large = 3,
        // The sizes under the names the terminology views use.
        S = ImageOnly,
        Small = ImageOnly,
        Full = Normal,
        L = Large,
        LargeWithText = Large
    }

    /// <summary>
    /// Identifies the properties of an action.
    /// </summary>
    [Flags]
    public enum ActionProperties
    {
        /// <summary>
        /// No property.
        /// </summary>
        None = 0,
        /// <summary>
        /// The text.
        /// </summary>
        Text = 0x0001,
        /// <summary>
        /// The tooltip text.
        /// </summary>
        ToolTipText = 0x0002,
        /// <summary>
        /// The icon.
        /// </summary>
        Icon = 0x0004,
        /// <summary>
        /// The shortcuts.
        /// </summary>
        Shortcuts = 0x0008,
        /// <summary>
        /// The enabled state.
        /// </summary>
        Enabled = 0x0010,
        /// <summary>
        /// The availability.
        /// </summary>
        Available = 0x0020,
        /// <summary>
        /// The style.
        /// </summary>
        Style = 0x0040,
        /// <summary>
        /// The checked state.
        /// </summary>
        Checked = 0x0080,
        /// <summary>
        /// The action group.
        /// </summary>
        ActionGroup = 0x0100,
        /// <summary>
        /// Whether the text is shown.
        /// </summary>
        ShowText = 0x0200,
        /// <summary>
        /// The popup control.
        /// </summary>
        PopupControl = 0x0400,
        /// <summary>
        /// The size.
        /// </summary>
        Size = 0x0800,
        /// <summary>
        /// The font color.
        /// </summary>
        FontColor = 0x1000,
        /// <summary>
        /// The background color.
        /// </summary>
        BackgroundColor = 0x2000,
        /// <summary>
        /// The bold state.
        /// </summary>
        Bold = 0x4000,
        /// <summary>
        /// The hover background color.
        /// </summary>
        HoverBackgroundColor = 0x8000,
        // The same properties under the names the Windows Forms command bars use.
        Caption = Text,
        ToolTip = ToolTipText,
        Description = ToolTipText,
        DisplayStyle = ShowText,
        Shortcut = Shortcuts,
        KeyGesture = Shortcuts,
        Visible = Available,
        FixedSize = Size,
        /// <summary>
        /// All properties.
        /// </summary>
        All = 0xFFFF
    }

    /// <summary>
    /// Defines an action that the user can perform.
    /// </summary>
    public interface IAction : IStaticAction
    {
        /// <summary>
        /// Occurs when a property of the action has changed.
        /// </summary>
        event EventHandler<ActionPropertyChangedEventArgs> PropertyChanged;

        /// <summary>
        /// Gets the ID of the action.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the text of the action.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Gets the tooltip text of the action.
        /// </summary>
        string ToolTipText { get; }

        /// <summary>
        /// Gets the icon of the action.
        /// </summary>
        Icon Icon { get; }

        /// <summary>
        /// Gets whether the action is enabled.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Gets whether the action is available.
        /// </summary>
        bool Available { get; }

        /// <summary>
        /// Gets the style of the action.
        /// </summary>
        ActionStyle Style { get; }

        /// <summary>
        /// Gets the size of the action.
        /// </summary>
        ActionSize Size { get; }

        /// <summary>
        /// Gets the font color of the action.
        /// </summary>
        Color FontColor { get; }

        /// <summary>
        /// Gets the background color of the action.
        /// </summary>
        Color BackgroundColor { get; }

        /// <summary>
        /// Gets the hover background color of the action.
        /// </summary>
        Color HoverBackgroundColor { get; }

        /// <summary>
        /// Gets whether the action is displayed in bold.
        /// </summary>
        bool Bold { get; }

        /// <summary>
        /// Gets or sets whether the action is checked.
        /// </summary>
        bool Checked { get; set; }

        /// <summary>
        /// Gets the action group.
        /// </summary>
        string ActionGroup { get; }
    }
}
