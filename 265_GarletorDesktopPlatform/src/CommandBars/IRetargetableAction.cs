namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Action whose work is passed to a Handler. DefaultHandler is used when Handler is null.
	/// VisibleWithoutHandler keeps the action shown even when neither handler is set.
	/// </summary>
	public interface IRetargetableAction : IAction
	{
		/// <summary>
		/// Sets up and/or executes the Handler, or shows a popup window,
		/// if the Handler is null. 
		/// </summary>
		/// <param name="handler"></param>
		IRetargetableActionHandler Handler { get; set; }

		/// <summary>
		/// Sets up and/or executes the Handler and is used when there is
		/// no Handler set on the current action
		/// 
		/// Set DefaultHandler to null to remove it as the default handler
		/// </summary>
		/// <param name="defaultHandler"></param>
		IRetargetableActionHandler DefaultHandler { get; set; }

		/// <summary>
		/// Set to true to always show the action regardless of whether either a 
		/// handler or a default handler is set or the action is enabled
		/// </summary>
		bool VisibleWithoutHandler { get; set; }
	}
}
