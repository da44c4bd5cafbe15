namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Action that receives its ActionOrigin; the service calls this overload when it knows the
	/// origin.
	/// </summary>
	public interface IOriginAwareAction : IAction
	{
		/// <summary>
		/// Executes with the given origin or, if not supported, defaults
		/// to the previous Execute() method.
		/// </summary>
		/// <param name="origin"></param>
        void Execute(ActionOrigin origin);
	}
}
