namespace Garletor.Desktop.Common
{
	/// <summary>
	/// This interface can be implemented for Tab objects, which need to pre-initialize themselves on tbe background without
	/// prejudice for work done with otehr Tab objects
	/// </summary>
	public interface BackgroundInitializable
	{
		/// <summary>
		/// This method should not affect or "know" objects in other Tab objects
		/// </summary>
		void BackgroundInit();
	}
}
