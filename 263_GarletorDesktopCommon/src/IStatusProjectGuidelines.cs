namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Summary description for IStatusProjectGuidelines.
	/// </summary>
	public interface IStatusProjectGuidelines
	{
		/// <summary>
		/// Refreshes the guidelines status bar for the given project ID.
		/// </summary>
		void UpdateProjectGuidelinesStatusBar( int projectID );
	}
}
