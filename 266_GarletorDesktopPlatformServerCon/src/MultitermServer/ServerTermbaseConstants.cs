namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer
{
    /// <summary>
    /// Provides constants used in the server termbase connection.
    /// </summary>
    public static class ServerTermbaseConstants
	{
        /// <summary>
        /// The namespace for the Multiterm server 2010 connection.
        /// </summary>
		public const string MultiTermServer2010Namespace = "http://garletor.com/multitermserver/2010";
    }
}
