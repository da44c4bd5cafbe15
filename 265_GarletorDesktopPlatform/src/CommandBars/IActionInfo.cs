using System;
using System.Drawing;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Metadata for an action which determines how it is constructed.
	/// 
	/// Actions are registered using either the Action class and its
	/// subclasses (DropDownAction, ListAction etc) or the ActionInfo
	/// class and referencing an IAction implementing class via the 
	/// ActionType attribute.
	/// 
	/// Actions are constructed once they are displayed in a toolbar or menu.
	/// 
	/// The context of the action (how it should be constructed) can be
	/// defined here.
	/// </summary>
	public interface IActionInfo
	{
		/// <summary>
		/// Unique ID for the action
		/// </summary>
		string Id { get; }

		/// <summary>
		/// The name to display in the Customize control
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The description to display in the extended help text
		/// in the Customize control
		/// </summary>
		string Description { get; }

		/// <summary>
		/// The category to display in the Customize control
		/// </summary>
		string Category { get; }

		/// <summary>
		/// When false, shortcuts will be disabled for this action
		/// </summary>
		bool CanChangeShortcuts { get; }

		/// <summary>
		/// Defines the context for the action
		/// </summary>
		IActionContext Context { get; }

		/// <summary>
		/// Is the action created. This is set to true when the action is first used to build a
		/// toolbar button/menu item and is accessible from the Action property.
		/// </summary>
		bool IsActionCreated { get; }

		/// <summary>
		/// The constructed action
		/// </summary>
		IAction Action { get; }

		/// <summary>
		/// The icon for the action (lists in the ActionList control)
		/// </summary>
		Icon Icon { get; }

		/// <summary>
		/// Determines whether the users will be able to see, customize and use the action.
		/// </summary>
		bool VisibleToUsers { get; }
	}
}
