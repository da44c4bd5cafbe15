using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Central service for executing actions and managing their shortcuts. Shortcut edits raise
    /// ShortcutsChanged at once but are kept only after a Save or Update call, so listeners may see
    /// values that have not been stored yet. ExecuteActionForShortcut returns false when no action
    /// is mapped, which lets the caller pass the key on to other handlers. SetShortcutEnabled
    /// affects only key recognition; clicking the action's control still runs it. The ExecuteAction
    /// overloads add, in turn, the origin and the toggle behaviour for checkable controls. The
    /// id-based overloads rely on the id being registered in Actions; dynamic actions join and
    /// leave that set through RegisterDynamicAction and UnregisterDynamicAction.
    /// </summary>
    public interface IActionService : IService
    {
        /// <summary>
        /// Raised when the action shortcuts are changed by the user or the plugin
        /// Changes are not saved until one of the Save* or Update* methods is called
        /// </summary>
        event EventHandler<ActionInfoEventArgs> ShortcutsChanged;

		/// <summary>
		/// Collection of all the registered actions in the system
		/// </summary>
		ActionInfoCollection Actions { get; }

        /// <summary>
        /// Registers dynamic action.
        /// </summary>
        /// <param name="action">The action.</param>
        void RegisterDynamicAction(IDynamicAction action);

        /// <summary>
        /// Unregisters dynamic action.
        /// </summary>
        /// <param name="id">The identifier.</param>
        void UnregisterDynamicAction(string id);

		/// <summary>
		/// Gets the primary shortcut stored for the action with the
		/// id, actionId.
		/// </summary>
		/// <param name="id">The id of the action.</param>
		/// <returns>The primary shortcut of the action.</returns>
		System.Windows.Forms.Keys GetPrimaryShortcut(string id);

		/// <summary>
		/// Gets the action with the id, actionId.
		/// </summary>
		/// <param name="id">The id of the action to retrieve.</param>
		/// <returns>The action with the specified id.</returns>
		IAction GetAction(string id);

		/// <summary>
		/// Gets the retargetable action with the id, actionId.
		/// </summary>
		/// <param name="id">The id of the action to retrieve.</param>
		/// <returns>The retargetable action with the specified id.</returns>
		IRetargetableAction GetRetargetableAction(string id);

		/// <summary>
		/// Returns true if the given primary shortcut key maps to
		/// a valid action, otherwise false.
		/// </summary>
		/// <param name="shortcut">Primary shortcut key</param>
		/// <returns>True if the primary shortcut is mapped to an action otherwise false</returns>
		bool ExecuteActionForShortcut(System.Windows.Forms.Keys shortcut);

		/// <summary>
		/// Sets whether the given shortcut will be recognized. If a shortcut is disabled and
		/// the registered action is invoked through its GUI controls, the action will still
		/// be invoked.
		/// </summary>
		/// <param name="shortcut">The shortcut enable or disable.</param>
		/// <param name="enabled">If true, the registration is enabled; if false, it is disabled.</param>
		void SetShortcutEnabled(System.Windows.Forms.Keys shortcut, bool enabled);

		/// <summary>
		/// Executes the action with the given action ID.
		/// </summary>
		/// <param name="actionId">Action ID to execute.</param>
		void ExecuteAction(string actionId);

		/// <summary>
		/// Executes the given action.
		/// </summary>
		/// <param name="action">Action to execute.</param>
		void ExecuteAction(IAction action);

		/// <summary>
		/// Executes the action with the origin set to the identifier indicated.
		/// </summary>
		/// <param name="action">Action to execute.</param>
		/// <param name="origin">Origin of the action.</param>
		void ExecuteAction(IAction action, ActionOrigin origin);

		/// <summary>
		/// Executes the action with the origin set to the identifier indicated, possibly
		/// accounting for toggling in checkable contexts.
		/// </summary>
		/// <param name="action">Action to execute.</param>
		/// <param name="origin">Origin of the action.</param>
		/// <param name="allowToggle">If true, and if the action is in a checkable context (such 
		/// as a toggle button, the toggle state of the action will be changed.</param>
		void ExecuteAction(IAction action, ActionOrigin origin, bool allowToggle);

		/// <summary>
		/// Resets the default shortcuts for the given action.
		/// </summary>
		/// <param name="actionInfo">The action to have its shortcuts reset.</param>
		void ResetShortcuts(IActionInfo actionInfo);

        /// <summary>
        /// Returns list of shortcut keys for the action
        /// </summary>
        /// <param name="actionId">The action identifier.</param>
        /// <returns></returns>
        System.Windows.Forms.Keys[] GetShortcuts(string actionId);

        /// <summary>
        /// Updates shortcut keys for the action
        /// </summary>
        /// <param name="actionInfo">The action info.</param>
        /// <param name="shortcuts">The shortcuts.</param>
        void UpdateShortcuts(IActionInfo actionInfo, System.Windows.Forms.Keys[] shortcuts);
    }
}
