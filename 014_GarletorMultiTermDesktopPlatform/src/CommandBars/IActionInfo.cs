using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines the originating source of an action.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Studio provides an <see cref="ActionOrigin"/> argument for the method <see cref="IActionService.ExecuteAction(IAction, ActionOrigin)"/>, that 
    /// is used by the action service before and after executing an action.
    /// </para>
    /// <para>
    /// This allows plugin authors to determine whether the action executed was via a direct method call, 
    /// a toolbar, ribbon, context menu, keyboard hot key, programmatically via the API or is originated from
    /// the status bar.
    /// </para>
    /// </remarks>
    public enum ActionOrigin
    {
        /// <summary>
        /// Keyboard shortcut.
        /// </summary>
        Keyboard = 0,
        /// <summary>
        /// Main menu or context menu.
        /// </summary>
        Menu,
        /// <summary>
        /// Toolbar button.
        /// </summary>
        Toolbar,
        /// <summary>
        /// Quick access toolbar.
        /// </summary>
        QuickAccessToolbar,
        // The same origins under the names the Windows Forms command bars use.
        QAT = QuickAccessToolbar,
        CommandBar = Toolbar,
        Ui = Menu
    }

    /// <summary>
    /// Defines the information about an action.
    /// </summary>
    public interface IActionInfo
    {
        /// <summary>
        /// Gets the ID of the action.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the category of the action.
        /// </summary>
        string Category { get; }

        /// <summary>
        /// Gets whether the shortcuts of the action can be changed.
        /// </summary>
        bool CanChangeShortcuts { get; }

        /// <summary>
        /// Gets or sets the shortcuts of the action.
        /// </summary>
        Keys[] Shortcuts { get; set; }

        /// <summary>
        /// Gets the context of the action.
        /// </summary>
        IActionContext Context { get; }

        /// <summary>
        /// Gets whether the action has been created.
        /// </summary>
        bool IsActionCreated { get; }

        /// <summary>
        /// Gets the action.
        /// </summary>
        IAction Action { get; }

        /// <summary>
        /// Gets the icon of the action.
        /// </summary>
        Icon Icon { get; }

        /// <summary>
        /// Resets the shortcuts of the action.
        /// </summary>
        void ResetShortcuts();
    }
}
