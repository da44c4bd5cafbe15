namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Used to synchronize updates to a set of related but separate command bars
	/// </summary>
	public interface ISubCommandBars:ICommandBars
	{
		/// <summary>
		/// Whether the command bar is visible in the parent command bar
		/// </summary>
		bool VisibleInParent { get; set; }
	}
}
