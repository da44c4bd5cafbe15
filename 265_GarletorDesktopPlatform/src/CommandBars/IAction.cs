using System;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// This interface is implemented by all actions that are registered
	/// via the ActionInfo extension point. It provides access to the most
	/// important properties of the action, such as its ID and Text.
	/// 
	/// Also, the Init method is invoked after the action instance has been
	/// created by the platform. This allows the action instance to perform
	/// any initialization functionality. 
	/// </summary>
	public interface IAction
	{
		/// <summary>
		/// Raised when a property of the action changes
		/// </summary>
		event EventHandler<ActionPropertyChangedEventArgs> PropertyChanged;

		/// <summary>
		/// The ID of the action.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// The text of the action.
		/// </summary>
		string Text { get; }

		/// <summary>
		/// The text of the tool top displayed for the control associated with the command
		/// </summary>
		string ToolTipText { get; }

		/// <summary>
		/// The icon of the action (optional).
		/// </summary>
		Icon Icon { get; }

		/// <summary>
		/// Does the action buttons are enabled.
		/// </summary>
		bool Enabled { get; }

		/// <summary>
		/// Is the action available? When available is false, the action should
		/// still appear but it should be made, not visible but greyed to indicate
		/// that the user will have to do something in the platform before the action
		/// can be used
		/// </summary>
		bool Available { get; }

		/// <summary>
		/// How the action should be displayed. Values include IconOnly, TextOnly
		/// or TextAndice. IconOnly is the default.
		/// </summary>
		ActionStyle Style { get; }

		/// <summary>
		/// The size of the action. Values include Small and Large. Small is the default.
		/// </summary>
		ActionSize Size { get; }

		/// <summary>
		/// The font color for the action when shown in a menu or a toolbar button. If you want to use the
		/// standard colors, please return Color.Empty.
		/// </summary>
		Color FontColor { get; }

		/// <summary>
		/// The background color for the action when shown in a menu or a toolbar button. If you want to use the
		/// standard colors, please return Color.Empty.
		/// </summary>
		Color BackgroundColor { get; }

		/// <summary>
		/// The background color for the action when the mouse is hovering over it.
		/// </summary>
		Color HoverBackgroundColor { get; }

		/// <summary>
		/// Is the action text to be displayed in bold.
		/// </summary>
		bool Bold { get; }

		/// <summary>
		/// Use to set a checked state on actions - you should raise the PropertyChanged
		/// event so that action controls get updated
		/// </summary>
		bool Checked { get; set; }

		/// <summary>
		/// Use to set which action group this action belongs to.
		/// Action groups are useful in context menus, where you
		/// might want to group sets of actions together using
		/// horizontal dividers
		/// </summary>
		string ActionGroup { get; }

		/// <summary>
		/// Invoked after the action has been fully constructed
		/// providing an opportunity for the action to initialize
		/// itself.
		/// </summary>
		void Init();

		/// <summary>
		/// Invoked after the action is executed.
		/// </summary>
		void Execute();
	}
}
