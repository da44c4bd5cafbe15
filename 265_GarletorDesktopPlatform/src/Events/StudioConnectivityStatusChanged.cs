/*
 * Holds an old and a new ConnectivityStatus, both settable after construction.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class StudioConnectivityStatusChanged
    {
        public ConnectivityStatus OldConnectivityStatus { get; set; }
        public ConnectivityStatus NewConnectivityStatus { get; set; }
    }
}
