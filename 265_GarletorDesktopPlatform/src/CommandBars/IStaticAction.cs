namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Implement this interface to provide behavior for attaching to ICommandExtensionPoint extension points.
	/// </summary>
	public interface IStaticAction
	{
		/// <summary>
		/// Called to initialize the command; for example, to set properties on the actions parent.
		/// </summary>
		void Init();

		/// <summary>
		/// Executes the action. 
		/// </summary>
		void Execute();
	}
}
