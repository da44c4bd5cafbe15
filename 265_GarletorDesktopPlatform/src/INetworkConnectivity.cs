namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// The application's last known network connectivity.
    /// </summary>
    public interface INetworkConnectivity
    {
        ConnectivityStatus Status { get; }

        /// <summary>
        /// Records a new status; <paramref name="statusChanged"/> tells whether it differs from the last one.
        /// </summary>
        void Update(ConnectivityStatus statusCode, out bool statusChanged);
    }
}
