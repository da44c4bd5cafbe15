namespace Garletor.Desktop.Common.WaitCursor
{
	/// <summary>
	/// Interface for delayed call back handling.
	/// </summary>
	public interface IDelayedCallbackHandler
	{
		/// <summary>
		/// Start and Finish mark the span of work the delayed callback covers.
		/// </summary>
		void Start();
		void Finish();
	}
}
