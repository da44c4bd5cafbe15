namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// Determines how Studio should be started: in the same instance or a new one
	/// </summary>
	public enum StartupMode
	{
		/// <summary>
		/// ExistingInstance hands the request to an instance that is already running; NewWindow
		/// opens a further window.
		/// </summary>
		NewInstance,
		ExistingInstance,
        NewWindow
    }
}
