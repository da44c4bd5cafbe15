namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// About connectivity statuses and changes.
	/// </summary>
	public class NetworkConnectivity : INetworkConnectivity
	{
		public NetworkConnectivity()
		{
			// Starts out Unknown, so the first Update to any other status counts as a change.
			_currentStatus = _previousStatus = ConnectivityStatus.Unknown;
		}

		public ConnectivityStatus Status
		{
			get
			{
				lock (_lock)
				{
					return _currentStatus;
				}
			}
		}
		
		/// <summary>
		/// The lock makes recording and comparing atomic, so two concurrent updates cannot both
		/// report the same transition.
		/// </summary>
		public void Update(ConnectivityStatus statusCode, out bool statusChanged)
		{
			lock (_lock)
			{
				// Record the previous status.
				_previousStatus = _currentStatus;

				// Update the current status.
				_currentStatus = statusCode;

				// Record whether the status has been changed.
				statusChanged = _currentStatus != _previousStatus;
			}
		}

		/// <summary>
		/// The previous connectivity status.
		/// </summary>
		private ConnectivityStatus _previousStatus;

		/// <summary>
		/// The current connectivity status.
		/// </summary>
		private ConnectivityStatus _currentStatus;

		/// <summary>
		/// Object used for locking.
		/// </summary>
		private readonly object _lock = new object();
	}
}
