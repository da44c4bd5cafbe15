namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
	/// <summary>
	/// The ITermRecognitionHitPosition interface defines the structure that is used
	/// to return the position of a recognized term within the input text.
	/// </summary>
	public interface ITermRecognitionHitPosition
	{
		#region Properties
		/// <summary>
		/// Starting position of recognition hit within input text.
		/// </summary>
		int Start { get; }

		/// <summary>
		/// Length of the recognition hit.
		/// </summary>
		int Length { get; }
		#endregion
	}
}
