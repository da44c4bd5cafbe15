using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Event argaruments for events that send <see cref="IActionInfo"/> objects along with the event.
	/// </summary>
	public class ActionInfoEventArgs : EventArgs
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionInfoEventArgs"/> class.
		/// </summary>
		/// <param name="actionInfo">actionInfo</param>
		public ActionInfoEventArgs(IActionInfo actionInfo)
		{
			// Throws for a null action info, so handlers can rely on ActionInfo being set.
			Validation.NotNull(actionInfo, nameof(actionInfo));
			ActionInfo = actionInfo;
		}
        #endregion

		#region Public Properties

		/// <summary>
		/// Gets the actionInfo that was added.
		/// </summary>
		public IActionInfo ActionInfo { get; }
        #endregion
    }
}
