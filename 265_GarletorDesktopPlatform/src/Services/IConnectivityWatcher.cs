namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Watches the application's connection to the network and the cloud and tells the user when it
	/// is lost or back.
	/// </summary>
	public interface IConnectivityWatcher
	{
		/// <summary>
		/// Probes the connection now and reports a change from the status the application holds.
		/// </summary>
		void CheckConnectivity();
	}
}
