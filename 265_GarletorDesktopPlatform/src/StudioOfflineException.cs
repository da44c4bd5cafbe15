using System;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Thrown where a call needs the network and the application finds itself without a usable connection.
    /// </summary>
    public class StudioOfflineException : Exception
    {
        public StudioOfflineException(ConnectivityStatus connectivityStatus)
            : base("The application is offline (" + connectivityStatus + ").")
        {
            ConnectivityStatus = connectivityStatus;
        }

        public ConnectivityStatus ConnectivityStatus { get; }
    }
}
