namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Summary description for IProgressActionRunner.
	/// </summary>
	public interface IProgressActionRunner
	{
		/// <summary>
		/// Accepts a ProgressAction; how and when it runs is left to the implementer.
		/// </summary>
		void AddProgressAction( ProgressAction a );
	}
}
