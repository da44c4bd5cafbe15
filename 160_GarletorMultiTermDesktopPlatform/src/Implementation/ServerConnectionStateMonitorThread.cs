using System;
using System.Collections.Generic;
using System.Threading;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation
{
	/// <summary>
	/// This class is used to monitor the connection state of all the servers we are currently connected to.
	/// It tries to connect to the servers that we don't have a connection to because of connection problems (e.g. the server is down).
	/// </summary>
	internal class ServerConnectionStateMonitorThread
	{
		private Thread _thread;
		private ManualResetEvent _resetEvent;

		public ServerConnectionStateMonitorThread()
		{

		}

		/// <summary>
		/// Start monitoring the connection state.
		/// </summary>
		public void Start()
		{
			_resetEvent = new ManualResetEvent(false);
			_thread = new Thread(PingServersLoop) { IsBackground = true };
			_thread.Start();
		}

		/// <summary>
		/// Stop monitoring the connection state.
		/// Waits for the thread to exit.
		/// </summary>
		public void Stop()
		{
			try
			{
				// Must run after Start, since both fields are created there.
				_resetEvent.Set();
				_thread.Join();
			}
			catch (ThreadInterruptedException)
			{
			}
			finally
			{
				_thread = null;
			}
		}

		private void PingServersLoop()
		{
			while (true)
			{
				// Waiting on the stop event doubles as the 30-second interval: a Set from Stop
				// ends the wait at once and exits, so shutdown never sits out a full period.
				if (_resetEvent.WaitOne(30000))
				{
					break;
				}
				List<Uri> servers = IdentityInfoCacheHelpers.GetServers();
				foreach (Uri server in servers)
				{

					//get connection state of the server
					ConnectionInfo ci = null;
					try
					{
						ci = IdentityInfoCache.Default.GetConnectionInfo(server.AbsoluteUri);
					}
					catch (KeyNotFoundException) { continue; }
					//not connected to the server and error is recoverable...
					if ((ci.ConnectionStatus != ConnectionState.Connected) && IsRecoverableException(ci.LastError))
					{
						//try connecting to the server
						if (ci.AuthenticationStatus == CredentialState.Valid ||
							ci.AuthenticationStatus == CredentialState.SwitchedUser)
						{
							try
							{
								using (var identity = new UserManagerClient(server.AbsoluteUri))
								{
									// The call's result is ignored; it exists only to make a
									// request to the server so its connection state can recover.
									identity.IsUserNameInUse("ConnectionTest");
								}
							}
							catch
							{
							}
						}
					}

					// Checked after each server so Stop takes effect between probes; break leaves
					// the server loop, and the next WaitOne on the still-set event then ends the
					// thread.
					if (_resetEvent.WaitOne(0))
					{
						break;
					}
				}
			}
		}

		private bool IsRecoverableException(Exception exception)
		{
			if (exception == null)
				return true;
			// Only an unreachable endpoint counts as unrecoverable; a null last error or any other
			// exception gets probed.
			if (exception is System.ServiceModel.EndpointNotFoundException)
			{
				return false;
			}
			return true;
		}
	}
}
