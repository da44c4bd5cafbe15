using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Command bar item that hosts a number of actions. One action can be set as 
    /// the current one. At that time, it's the action that this menu acts for.
    /// </summary> 
    public interface ICommandBarDynamicActionMenu : IMenu
    {
        /// <summary>
        /// Notifies when the current action has changed
        /// </summary>
        event EventHandler CurrentActionChanged;

        /// <summary>
        /// The action that the menu currently represents
        /// </summary>
        ICommandBarAction CurrentAction { get; set; }

        /// <summary>
        /// The list of actions that build the menu. All actions are forwarded for execution 
        /// through this menu.
        /// </summary>
        IReadOnlyList<ICommandBarAction> Actions { get; }

        /// <summary>
        /// Controls whether the label of the current action shows its text; Style sets the finer
        /// mix of text and image. Execution of every listed action goes through this menu, so
        /// CurrentAction sets which one the button stands for, and CurrentActionChanged reports
        /// each switch. When AllowCurrentActionChange is false, the current action stays fixed.
        /// Checked shows a pressed state even for actions that are not toggle buttons, while
        /// AllowToggle matters only for those non-toggle actions.
        /// </summary>
        bool ShowText { get; set; }

        /// <summary>
        /// When false, the menu will not allow changes to the current action above
        /// </summary>
        bool AllowCurrentActionChange { get; set; }

        /// <summary>
        /// How the label of the current action should be displayed - whether as text, image or text+image
        /// </summary>
        Garletor.Platform.Interfaces.CommandBars.ActionStyle Style { get; set; }

        /// <summary>
        /// If true, the current action is displayed as checked.
        /// If the current action is a CommandBarToggleButton, it gets checked and unchecked. 
        /// If the current action does not implement CommandBarToggleButton,
        /// then the label button is displayed pressed or not depending on this property.
        /// </summary>
        bool Checked { get; set; }

        /// <summary>
        /// If true, the current action is displayed as toggle-able. 
        /// Not useful if the current action is a CommandBarToggleButton 
        /// </summary>
        bool AllowToggle { get; set; }
    }
}
