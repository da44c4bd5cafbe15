namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// ActionExecutionCancelEventArgs is used when sending action execution cancel notifications.
	/// </summary>
	public class ActionExecutionCancelEventArgs : ActionExecutionEventArgs
	{
		/// <summary>
		/// Gets or sets a value indicating whether the action execution should be canceled.
		/// </summary>
		/// <value><c>true</c> if the action execution should be canceled; otherwise, <c>false</c>.</value>
		public bool Cancel
		{
			// Handlers set this to true to ask that the action not run.
			get;
			set;
		}
	}
}
