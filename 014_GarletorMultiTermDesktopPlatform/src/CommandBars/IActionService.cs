using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines the methods that are supported by an action.
    /// </summary>
    public interface IActionService : IService
    {
        /// <summary>
        /// Raised after the shortcut binding changes for an action.
        /// </summary>
        /// <remarks>
        /// This event triggers after any shortcut-reset operation in the Keyboard tab within the Options dialog.
        /// </remarks>
        event EventHandler<ActionInfoEventArgs> ShortcutsChanged;

        /// <summary>
        /// Raised by an action before the action is executed.
        /// </summary>
        /// <remarks>
        /// The event-handling code receives the event data as an argument and can cancel the execution of the event by 
        /// setting the <see cref="ActionCancelEventArgs.Cancel"/> property to <b>true</b>.
        /// </remarks>
        event EventHandler<ActionExecutionCancelEventArgs> BeforeActionExecuted;

        /// <summary>
        /// Raised by an action after the action has successfully executed.
        /// </summary>
        event EventHandler<ActionExecutionEventArgs> AfterActionExecuted;

        /// <summary>
        /// Gets the collection of actions supported by the action service.
        /// </summary>
        ActionInfoCollection Actions { get; }

        /// <summary>
        /// Enables a plugin to create dynamic actions, for example based on the number of resource bundles in a project.
        /// </summary>
        /// <param name="action"></param>
        void RegisterDynamicAction(IDynamicAction action);

        /// <summary>
        /// Removes the specified plugin from the registered list of plugin action providers. 
        /// </summary>
        /// <param name="id">The plugin ID.</param>
        void UnregisterDynamicAction(string id);

        /// <summary>
        /// Obtains the shortcut that triggers the event specified by an action identifier.
        /// </summary>
        /// <param name="id">The ID of the action specified for the shortcut.</param>
        /// <returns>The keyboard shortcut for the specified action.</returns>
        Keys GetPrimaryShortcut(string id);

        /// <summary>
        /// Obtains the studio action specified by an action identifier. 
        /// </summary>
        /// <param name="id">An action identifier.</param>
        /// <returns>
        /// Returns <b>null</b> if the specified action is not found.
        /// </returns>
        IAction GetAction(string id);

        /// <summary>
        /// Obtains the retargetable studio action specified by an action identifier.
        /// </summary>
        /// <param name="id">An action identifier.</param>
        /// <returns>
        /// Returns <b>null</b> if the specified action is not found.
        /// </returns>
        /// <remarks>
        /// Use this method to obtain an action that can be retargeted by view or plugin.
        /// </remarks>
        IRetargetableAction GetRetargetableAction(string id);

        /// <summary>
        /// Obtains the studio action extension specified by an action identifier.
        /// </summary>
        /// <param name="id">An action identifier.</param>
        /// <returns>
        /// Returns <b>null</b> if the specified action extension is not found.
        /// </returns>
        /// <remarks>
        /// Use this method to obtain an action that can display a popup control.
        /// </remarks>
        IActionWithPopup GetActionWithPopup(string id);

        /// <summary>
        /// Returns the action that is bound to the specified shortcut.
        /// </summary>
        /// <param name="shortcut">A keyboard shortcut.</param>
        /// <returns>
        /// Returns the requested action object, or <b>null</b> if no action 
        /// is associated with the shortcut.
        /// </returns>
        IAction GetActionForShortcut(Keys shortcut);

        /// <summary>
        /// Executes the action that corresponds to the specified shortcut.
        /// </summary>
        /// <param name="shortcut">A keyboard shortcut.</param>
        /// <returns>
        /// Returns <b>False</b> if there is no action defined for the specified shortcut, or
        /// if the associated action was disabled when the user invoked it.
        /// </returns>
        bool ExecuteActionForShortcut(Keys shortcut);

        /// <summary>
        /// Determines whether the action specified by an action shortcut is enabled.
        /// </summary>
        /// <param name="shortcut">An action shortcut.</param>
        /// <returns><b>True</b> if the action specified by the shorcut is enabled, otherwise <b>False</b>.</returns>
        bool IsShortcutEnabled(Keys shortcut);

        /// <summary>
        /// Enables or disables an action specified by an action shortcut.
        /// </summary>
        /// <param name="shortcut">An action shortcut.</param>
        /// <param name="enabled">
        /// Pass <b>True</b> to enable the action or <b>False</b> to disable the action
        /// specified by the shortcut.
        /// </param>
        void SetShortcutEnabled(Keys shortcut, bool enabled);

        /// <summary>
        /// Executes the action specified by an action identifier.
        /// </summary>
        /// <param name="actionId">An action identifier.</param>
        /// <remarks>
        /// This method is the equivalent of an action being executed with the 
        /// action origin <see cref="ActionOrigin.Keyboard"/>.
        /// </remarks>
        void ExecuteAction(string actionId);

        /// <summary>
        /// Executes a studio action.
        /// </summary>
        /// <param name="action">A studio action.</param>
        /// <remarks>
        /// This method is the equivalent of an action being executed with the 
        /// action origin <see cref="ActionOrigin.Keyboard"/>.
        /// </remarks>
        void ExecuteAction(IAction action);

        /// <summary>
        /// Executes a studio action.
        /// </summary>
        /// <param name="action">A studio action.</param>
        /// <param name="origin">An action origin, for example from a toolbar button.</param>
        void ExecuteAction(IAction action, ActionOrigin origin);

        /// <summary>
        /// Executes the studio action.
        /// </summary>
        /// <param name="action">A studio action.</param>
        /// <param name="origin">An action origin, for example from a toolbar button.</param>
        /// <param name="allowToggle">Determines whether the action can also toggle its checked state.</param>
        void ExecuteAction(IAction action, ActionOrigin origin, bool allowToggle);
    }
}
