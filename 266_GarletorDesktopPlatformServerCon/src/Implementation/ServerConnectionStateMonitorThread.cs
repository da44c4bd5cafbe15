namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.Threading;

	using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

	/// <summary>
	/// Background thread responsible for monitoring server connection state
	/// at regular intervals. If a connection's status is below connected, the thread
	/// will attempt to ping the servers associated with the connection's token in order
	/// to update the server connection's status, regardless of whether
	/// the connection is currently in use.
	/// </summary>
	internal class ServerConnectionStateMonitorThread : IDisposable
	{
		private const int PingInterval = 30000;

		private Thread thread;
		private ManualResetEvent resetEvent;
		private readonly IIdentityInfoCache identityInfoCache;
        private readonly IUserManagerClientFactory userManagerClientFactory;

		/// <summary>
		/// Initializes an instance of <see cref="ServerConnectionStateMonitorThread"/>
		/// </summary>
		/// <param name="identityInfoCache">The identity info cache.</param>
		/// <param name="userManagerClientFactory">The user manager client factory.</param>
		public ServerConnectionStateMonitorThread(IIdentityInfoCache identityInfoCache, IUserManagerClientFactory userManagerClientFactory)
		{
			this.identityInfoCache = identityInfoCache;
			this.userManagerClientFactory = userManagerClientFactory;
		}

		/// <summary>
		/// Starts the thread. The thread will run and ping disconnected servers at regular intervals
		/// until <see cref="Stop"/> is called.
		/// </summary>
		public void Start()
		{
			this.resetEvent = new ManualResetEvent(false);
			// Background so a running ping never keeps the process alive at exit.
			this.thread = new Thread(PingServersLoop) { IsBackground = true };
			this.thread.Start();
		}

		/// <summary>
		/// Stops the thread.
		/// </summary>
		public void Stop()
		{
			try
			{
				// Setting the event before Join lets the loop leave its wait; Join alone would
				// block for up to a full interval or longer.
				this.resetEvent.Set();
				this.thread.Join();
			}
			catch (ThreadInterruptedException)
			{
				return;
			}
			finally
			{
				thread = null;
			}
		}

		/// <summary>
		/// Pings the disconnected servers at regular intervals until the thread is stopped.
		/// </summary>
		private void PingServersLoop()
		{
			// WaitOne returns true only when Stop sets the event, so the loop sleeps 30 s between
			// passes and ends at once on Stop instead of after a full interval.
			while (!resetEvent.WaitOne(PingInterval))
			{
				// Servers can be removed while a pass runs, so each lookup below may miss.
				List<Uri> servers = this.identityInfoCache.GetServers();
				foreach (Uri server in servers)
				{
					ConnectionInfo connectionInfo = null;
					try
					{
						connectionInfo = this.identityInfoCache.GetConnectionInfo(server.AbsoluteUri);
					}
					catch (KeyNotFoundException)
					{
						continue; // server is no longer in the list
					}
					// Without credentials the server cannot be pinged; it is marked failed and
					// unavailable so callers stop expecting it to connect.
					if(connectionInfo.Credentials == null)
					{
						connectionInfo.ConnectionStatus = ConnectionState.ConnectionFailed;
						connectionInfo.AuthenticationStatus = CredentialState.Unavailable;
                        continue;
					}
					if (connectionInfo.ConnectionStatus != ConnectionState.Connected && (connectionInfo.AuthenticationStatus == CredentialState.NotValidated || connectionInfo.AuthenticationStatus == CredentialState.Valid))
					{
						//ping only if the server is not connected and we have usable credentials to ping the server with
						try
						{
							// Any ping failure is swallowed so one unreachable server does not end
							// the thread; the ping is expected to update the status through the
							// client.
							using (var client = this.userManagerClientFactory.Create(server.AbsoluteUri.ToString(), null))
							{
								client.Ping();
							}
						}
						catch {}
					}

					// Checks for Stop between servers without waiting, so a long server list does
					// not delay shutdown by a full pass.
					if (resetEvent.WaitOne(0))
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// <see cref="System.IDisposable.Dispose"/>
		/// </summary>
		public void Dispose()
		{
			if (resetEvent != null)
			{
				resetEvent.Dispose();
			}
			// Only the event is released; call Stop first, since disposing it while the loop waits
			// on it makes WaitOne throw.
			System.GC.SuppressFinalize(this);
		}
	}
}
