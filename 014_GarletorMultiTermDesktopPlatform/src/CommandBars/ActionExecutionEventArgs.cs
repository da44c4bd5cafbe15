using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// ActionExecutionEventArgs is used when sending action execution notifications.
	/// </summary>
	public class ActionExecutionEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the action.
		/// </summary>
		/// <value>The action.</value>
		public IAction Action
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the execution origin of the action.
		/// </summary>
		/// <value>The execution origin.</value>
		public ActionOrigin Origin
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the action execution request has been initiated by a toggle button.
		/// </summary>
		/// <value><c>true</c> if [action for toggle request]; otherwise, <c>false</c>.</value>
		public bool AllowToggle
		{
			// Set when a toggle button started the request; per ActionStyle, the action should
			// then execute in the callback.
			get;
			set;
		}
	}
}
