using System;
using System.ServiceModel;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Search;
using Garletor.MultiTerm.Core.Contracts;

namespace Garletor.MultiTerm.Client.Connectors
{
	/// <summary>
	/// Represents the WCF service of the MultiTerm server.
	/// </summary>
	public abstract class ServerConnector : IssuedTokenClientBase<ITerminologyConnectionProvider>, ITerminologyConnectionProvider
	{
		#region Server management methods

        /// <summary>
        /// Shared by every instance and bumped once per outgoing call, before the proxy is created,
        /// so a call whose channel cannot be built still counts. The increment is not atomic, so
        /// concurrent calls can lose counts.
        /// </summary>
        public static int CallCounter;

		/// <summary>
		/// Each concrete connector states which server version it talks to. Callers use it to
		/// decide which operations that server supports.
		/// </summary>
		public abstract EServerVersion ServerVersion { get; }

		/// <summary>
		/// The base class takes servicePath before baseAddress, the reverse of this constructor's
		/// order. Swapping them here would point the channel at the wrong endpoint.
		/// </summary>
		protected ServerConnector(string baseAddress, string servicePath, UserCredentials credentials, bool useCompression)
			: base(null, servicePath, baseAddress, credentials, useCompression)
		{
		}

		/// <summary>
		/// Credentials not given here are those the user signed in to the server with, kept in the identity cache.
		/// </summary>
		protected ServerConnector(IdentityInfoCache identityCache, string baseAddress, string servicePath, UserCredentials credentials, bool useCompression)
			: base(identityCache, servicePath, baseAddress, credentials, useCompression)
		{
		}

		/// <summary>
		/// Logins to the terminology server.
		/// </summary>
		/// <param name="serverAddress">server address as called from the database</param>
		public int ServerLogIn(string serverAddress, string bstrUserId, bool vb_fromOnline, string bstr_clientGUID, string bstr_clientMachine, string callingApplication, 
			bool windowsUser, out string bstrcookie, out int pl_uid)
		{
			// Every wrapper in this class follows one pattern. It gets a fresh proxy for the call,
			// reports any failure through ProcessException, and always hands the channel to
			// CleanupChannel in finally. The proxy starts as null so that cleanup still runs if
			// GetProxy itself throws.
			ITerminologyConnectionProvider proxy = null;
			// Stays false on success, so CleanupChannel can close the channel normally. It is set
			// only from ProcessException's verdict on a failure.
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// The out parameters are assigned only when the service call returns. If it
				// throws, the caller never sees them.
				return proxy.ServerLogIn(serverAddress, bstrUserId, vb_fromOnline,
					bstr_clientGUID, bstr_clientMachine, callingApplication, windowsUser, out bstrcookie, out pl_uid);
			}
			catch (FaultException<ServiceError> ex)
			{
				// A service fault is turned into a local exception first, and that converted
				// exception is what gets judged and thrown. The caller never sees the raw WCF
				// fault.
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				// Throws the converted exception rather than rethrowing, so the stack trace starts
				// here and not at the proxy call.
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                // Runs on success and on every failure path. The as-cast yields null when GetProxy
                // failed or the proxy is not a channel, and CleanupChannel receives that null as
                // it is.
                CleanupChannel(proxy as ICommunicationObject,channelFailed);
            }
		}
		
        /// <summary>
		/// Logs out from the terminology server.
		/// </summary>
		public bool ServerLogOut(string UserCookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerLogOut(UserCookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Informs the server to disconnect all clients that are using this Termbase.
		/// </summary>
		/// <param name="userToDisconnectcookie">cookie of any user connecting to the desired termbase</param>
		/// <returns>true if all clients were properly disconnected</returns>
		public bool ServerDisconnectUser(string userToDisconnectcookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
                proxy = GetProxy();
				
				return proxy.ServerDisconnectUser(userToDisconnectcookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
        /// <summary>
		/// Gets the termbases available on the server.
        /// If collaboration is enabled only termbases shared with current user are returned
		/// </summary>
		/// <returns>Termbase names with current Database names comma separated.</returns>
		public string ServerGetTermbases(string UserCookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                // The slow operations raise the per-call timeout on their own channel only. Every
                // channel is new per call, so nothing carries over to later calls.
                var c = proxy as System.ServiceModel.IClientChannel;
                // The timeout is skipped if the proxy is not a client channel, and the call then
                // runs under the binding's default timeout.
                if (c != null)
                {
                    // Listing termbases can take longer than an ordinary call, so it gets its own
                    // limit.
                    c.OperationTimeout = Timeouts.GetTermbases;
                }
				// The result is one comma-separated string of termbase and database names, not a
				// list.
				return proxy.ServerGetTermbases(UserCookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Configures the client's connection parameters so it could connect 
		/// to either a MS Access .mtf file either a specific update db.
		/// <param name="UserCookie">UserCookie</param>
		/// <param name="databaseType">Access or Sql</param>
		/// <param name="bstrLocation">Connection string for the database.</param>
		/// <param name="bstrUserId">Username</param>
		/// <param name="bstrPassword">Password</param>
		/// </summary>
		public void ServerConfigureDatabaseServerParameters(string UserCookie, int databaseType, string bstrLocation, string bstrUserId, string bstrPassword)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// A void call still goes through the full error path. Success is only the absence
				// of an exception.
				proxy.ServerConfigureDatabaseServerParameters(UserCookie, databaseType, bstrLocation, bstrUserId, bstrPassword);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// There are two different ways to connect to TB. If termbase name is empty one'll connect on server by user cookie.
		/// Otherwise one'll try to connect to TB with name bstrTermbaseName.
		/// ServerConfigureDatabaseServerParameters have to be called to properly connect to TB with UserCookie.
		/// </summary>
		public bool ServerConnect(string UserCookie, string bstrTermbaseName, out int plUId, out string bstrDatabaseName)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// When bstrTermbaseName is empty the server connects through the cookie, and the
				// docs require ServerConfigureDatabaseServerParameters to have been called before
				// that.
				return proxy.ServerConnect(UserCookie, bstrTermbaseName, out plUId, out bstrDatabaseName);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Creates an empty Termbase.
		/// </summary>
		public bool ServerCreate(string UserCookie, string bstrTermbaseName, string bstrDescription, string bstrPath, string bstrDefinition)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    // Creating a termbase uses the longer creation timeout rather than the
                    // default.
                    c.OperationTimeout = Timeouts.CreateTermbase;
                }
				return proxy.ServerCreate(UserCookie, bstrTermbaseName, bstrDescription, bstrPath, bstrDefinition);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Creates an empty Termbase but also creates the default catalogue and entry class objects (depending on bAddDefaultCatalogObject flag)
		/// </summary>
		public bool ServerCreateWithOptionalDefaultObjects(string UserCookie, string bstrTermbaseName, string bstrDescription, string bstrPath, string bstrDefinition, bool bAddDefaultCatalogObjects)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    // Shares the creation timeout with ServerCreate, since it does the same work
                    // plus optional default catalogue objects.
                    c.OperationTimeout = Timeouts.CreateTermbase;
                }
				return proxy.ServerCreateWithOptionalDefaultObjects(UserCookie, bstrTermbaseName, bstrDescription, bstrPath, bstrDefinition, bAddDefaultCatalogObjects);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		
		/// <summary>
		/// Deletes given termbase.
		/// </summary>
		public bool ServerDelete(string UserCookie, string bstrTermbaseName)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				var c = proxy as System.ServiceModel.IClientChannel;
				if (c != null)
				{
				    // Deletion gets its own longer timeout.
				    c.OperationTimeout = Timeouts.DeleteTermbase;
				}
				return proxy.ServerDelete(UserCookie, bstrTermbaseName);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Deletes given termbase.
		/// </summary>
		public bool ServerDeleteEx(string UserCookie, string bstrTermbaseName, bool DeleteDbObjects)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				var c = proxy as System.ServiceModel.IClientChannel;
				if (c != null)
				{
				    // Same deletion timeout as ServerDelete. DeleteDbObjects is passed through
				    // untouched.
				    c.OperationTimeout = Timeouts.DeleteTermbase;
				}
				return proxy.ServerDeleteEx(UserCookie, bstrTermbaseName, DeleteDbObjects);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Creates the JetMaster.mtf file at server. This file is used as a master template for creating a termbase on server.
		/// </summary>
		public void ServerCreateJetMaster(string bstrUserId, string bstrPassword)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.ServerCreateJetMaster(bstrUserId, bstrPassword);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Gives back Server statistics
		/// </summary>
		public string ServerStatistics(string UserCookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerStatistics(UserCookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Checks if termbase with the provided name already exists.
		/// Can check both database set as the default one or the one set by UserCookie connection.
		/// </summary>
		/// <returns>True if termbase already exists.</returns>
		public bool ServerTermbaseExists(string UserCookie, string Termbase)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerTermbaseExists(UserCookie, Termbase);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Takes no cookie, so the server applies it without a user session argument.
		/// </summary>
		public void ServerSetExclusiveAccess(bool vb_exclusive)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.ServerSetExclusiveAccess(vb_exclusive);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Sets the user password.
		/// </summary>
		public void ServerSetPassword(string bstr_cookie, string bstr_oldPassword, string bstr_newPassword)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.ServerSetPassword(bstr_cookie, bstr_oldPassword, bstr_newPassword);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Gets the server edition.
		/// </summary>
		public int ServerGetEdition()
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerGetEdition();
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Gets XML representation of termbase resex file
		/// </summary>
		public virtual string ServerGetXmlFromResources(string bstr_cookie, string objectName)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerGetXmlFromResources(bstr_cookie, objectName);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Gets concatenated names of users connected to Term Base filtered by cookie
		/// </summary>
		public string ServerGetConnectedUsers(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerGetConnectedUsers(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		///  Gets concatenated pairs ID#Name of users connected to Term Base filtered by cookie
		/// </summary>
		public virtual string ServerGetConnectedUsers2(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerGetConnectedUsers2(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Removes all data for the defined physical name in the user security database.
		/// </summary>
		public void ServerDisconnect(string UserCookie, string physicalDBName)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.ServerDisconnect(UserCookie, physicalDBName);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// UserNames, the date range and the two format flags are passed through unchanged. Any
		/// checks on the range happen on the server.
		/// </summary>
		public string ServerGetUsageReport(string UserCookie, string UserNames, DateTime StartDate, DateTime EndDate, bool PerDay, bool XmlFormat)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerGetUsageReport(UserCookie, UserNames, StartDate, EndDate, PerDay, XmlFormat);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Registers new online or offline termbase on the server
		/// </summary>
		public void ServerAddTermbaseFromFile(string bstr_guid, string bstr_name, string bstr_description, string bstr_filePath)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.ServerAddTermbaseFromFile(bstr_guid, bstr_name, bstr_description, bstr_filePath);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Both out flags are meaningful only when the call returns. They are unset if the call
		/// throws.
		/// </summary>
		public bool ServerIsTermbaseFileUpToDateEx(string bstr_guid, string bstr_filePath, out bool pvbUpdateable, out bool pvbNewerVersion)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerIsTermbaseFileUpToDateEx(bstr_guid, bstr_filePath, out pvbUpdateable,
                    out pvbNewerVersion);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		public bool ServerIsTermbaseFileUpToDate(string bstr_guid, string bstr_filePath)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerIsTermbaseFileUpToDate(bstr_guid, bstr_filePath);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Polls the state of a server task by the id that task-starting calls such as
		/// TermbaseReorganize return.
		/// </summary>
		public TaskState ServerGetTaskState(string taskId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.ServerGetTaskState(taskId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

        /// <summary>
        /// Gets all WG GS roles from MT server that the user has access to
        /// If the user is not collaborating with Group Share then null is returned
        /// </summary>
		public virtual GroupShareRole[] ServerGetGroupShareRoles()
		{
			// The base connector has no Group Share support and answers null, which by the docs
			// means "not collaborating". Subclasses override it where the server supports it.
			return null;
		}
		
		#endregion
		
		#region Catalog methods
		
		/// <summary>
		/// Returns XML representation of all the Catalog structure for particular user.
		/// </summary>
		public string GetCatalogXMLRepresentation(string Cookie, int l_UserActingID, bool vb_needDescription)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetCatalogXMLRepresentation(Cookie, l_UserActingID, vb_needDescription);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		
		/// <summary>
		/// Returns XML representation of all the objects for particular user and particular object type.
		/// </summary>
		public string GetCatalogXMLRepresentationForType(string Cookie, int l_UserActingID, int l_ObjectType, bool vb_needDescription)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetCatalogXMLRepresentationForType(Cookie, l_UserActingID, l_ObjectType,
                    vb_needDescription);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		
		/// <summary>
		/// Gives back Object XML Representation.
		/// </summary>
		public string GetObjectXMLRepresentation(string Cookie, int l_UserActingID, int l_ObjectID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetObjectXMLRepresentation(Cookie, l_UserActingID, l_ObjectID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Adds the new object to the catalog. The object type should be any valid value 
		/// except T_TERMUSAGE and T_ENTRYBASE. The owner ID should reflect an existing user
		/// </summary>
		/// <returns> adds the new object to the catalog and returns the new object ID</returns>
		public int CatalogAddObjForUser(string Cookie, int l_UserActingID, int l_OwnerID, string bstr_name, int l_ObjectType, string bstr_description)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// By the docs, l_ObjectType must not be T_TERMUSAGE or T_ENTRYBASE, and l_OwnerID
				// must be an existing user. The server enforces both.
				return proxy.CatalogAddObjForUser(Cookie, l_UserActingID, l_OwnerID, bstr_name, l_ObjectType,
                    bstr_description);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Adds the new object to the catalog. The object type should be any valid value 
		/// except T_TERMUSAGE and T_ENTRYBASE. The owner ID should reflect an existing role.
		/// </summary>
		/// <param name="l_OwnerRoleID">valid role ID</param>
		/// <returns>adds the new object to the catalog and returns the new object ID</returns>
		public int CatalogAddObjForRole(string Cookie, int l_UserActingID, int l_OwnerRoleID, string bstr_name, int l_ObjectType, string bstr_description)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// Same object-type rule as CatalogAddObjForUser, but the owner must be an existing
				// role.
				return proxy.CatalogAddObjForRole(Cookie, l_UserActingID, l_OwnerRoleID, bstr_name, l_ObjectType,
                    bstr_description);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		
		/// <summary>
		/// Updates the catalog objects owner and/or name, description.
		/// Other usefull use is to update object name, description.
		/// </summary>
		public void CatalogUpdateForUser(string Cookie, int l_UserActingID, int l_ObjectID, int l_OwnerID, string bstr_name, string bstr_description)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.CatalogUpdateForUser(Cookie, l_UserActingID, l_ObjectID, l_OwnerID, bstr_name, bstr_description);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Updates the catalog objects owner and/or name, description.
		/// Other usefull use is to update object name, description.
		/// </summary>
		/// <param name="l_RoleOwnerID">if is not specified, it will remain, else should reflect an existing role</param>
		public void CatalogUpdateForRole(string Cookie, int l_UserActingID, int l_ObjectID, int l_RoleOwnerID, string bstr_name, string bstr_description)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.CatalogUpdateForRole(Cookie, l_UserActingID, l_ObjectID, l_RoleOwnerID, bstr_name,
                    bstr_description);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		
		/// <summary>
		/// Removes all the objects owned a collection of concepts by particular user.
		/// </summary>
		public void CatalogRemoveAllForUser(string Cookie, int l_UserActingID, int l_OwnerID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.CatalogRemoveAllForUser(Cookie, l_UserActingID, l_OwnerID);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Removes all the objects owned a collection of concepts by particular role.
		/// </summary>
		/// <param name="l_RoleOwnerID">valid role ID</param>
		public void CatalogRemoveAllForRole(string Cookie, int l_UserActingID, int l_RoleOwnerID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.CatalogRemoveAllForRole(Cookie, l_UserActingID, l_RoleOwnerID);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
        
		/// <summary>
		/// Removes the catalog Obj along with its usage and filters
		/// Throws an error if the object is used.
		/// </summary>
		public void CatalogRemoveObj(string Cookie, int l_UserActingID, int l_ObjectID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// By the docs, the server rejects removal of an object that is still in use.
				proxy.CatalogRemoveObj(Cookie, l_UserActingID, l_ObjectID);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		
		/// <summary>
		/// Put specified object XML representation to the database.
		/// </summary>
		public void CatalogPutObjectXMLRepresentation(string Cookie, int l_UserActingID, int l_ObjectID, string bstr_XML)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.CatalogPutObjectXMLRepresentation(Cookie, l_UserActingID, l_ObjectID, bstr_XML);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Adds the copy of the object from supplied termbase XML to the termbase as USER/SYSTEM object. That means neither of roles or non system users cannot modify it.
		/// </summary>
		public void CatalogAddSystemObject(string Cookie, string bstrName, string bstrXML, int l_type)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.CatalogAddSystemObject(Cookie, bstrName, bstrXML, l_type);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Adds the copy of the object from supplied termbase XML to the termbase as USER/SYSTEM object. That means neither of roles or non system users cannot modify it.
		/// </summary>
		public void CatalogAddCopyOfSystemObject(string Cookie, string bstrName, string bstrDescription, string bstrXML, int l_type)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.CatalogAddCopyOfSystemObject(Cookie, bstrName, bstrDescription, bstrXML, l_type);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		#endregion
		#region Search methods
		/// <summary>
		/// Search in termbase for a given query.
		/// </summary>
		/// <param name="Index">Index name to use, e.g. 'tig01'.</param>
		/// <param name="Query">Query, e.g. 'hello' or '(hello OR world) &amp; translat*'.</param>
		/// <param name="l_startingID">Determines on which Concept ID to start from. If equal to zero, search starts with the term alphabetically greater or equal to Query.</param>
		/// <param name="Maxhits">Number of hits allocated.</param>
		/// <param name="bstr_sourceIndex">Determines the source language for cross-link support.</param>
		/// <param name="bstr_targetIndex">Determines the target language for cross-link support.</param>
		/// <param name="IgnoreFilter">True if filters should be ignored.</param>
		/// <param name="pl_searchSpace">Returns the search space.</param>
		/// <param name="pbstr_lastTerm">Returns last term found in termbase. Should be given to SearchNext function.</param>
		/// <param name="pl_lastConceptID">Returns last concept ID found in termbase. Should be given to SearchNext function.</param>
		public string SearchExistTarget(string Cookie, string Index, string Query, int l_startingID, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    // All search calls use the longer search timeout on their own channel.
                    c.OperationTimeout = Timeouts.Search;
                }
				// pbstr_lastTerm and pl_lastConceptID are the paging cursor. They must be passed
				// to the next or previous search call to continue from this page.
				return proxy.SearchExistTarget(Cookie, Index, Query, l_startingID, Maxhits, bstr_sourceIndex, bstr_targetIndex, IgnoreFilter, isFromOnline, out pl_searchSpace, out pbstr_lastTerm, out pl_lastConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Search in termbase for a given query.
		/// </summary>
		/// <param name="Cookie">User's cookie</param>
		/// <param name="Maxhits">Number of hits allocated.</param>
		/// <param name="IgnoreFilter">True if filters should be ignored.</param>
		/// <param name="pbstr_lastTerm">Returns last term found in termbase. Should be given to SearchNext function.</param>
		/// <param name="pl_lastConceptID">Returns last concept ID found in termbase. Should be given to SearchNext function.</param>
		public string SearchNextExistTarget(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceindex, string bstr_targetindex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    c.OperationTimeout = Timeouts.Search;
                }
				// LastTerm and l_lastConceptID should be the cursor values from the previous page.
				return proxy.SearchNextExistTarget(Cookie, SearchExpression, LastTerm, l_lastConceptID, Index,
                    Maxhits, bstr_sourceindex, bstr_targetindex, IgnoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Search in termbase for a given query.
		/// </summary>
		/// <param name="Cookie">User's cookie</param>
		/// <param name="Maxhits">Number of hits allocated.</param>
		/// <param name="IgnoreFilter">True if filters should be ignored.</param>
		/// <param name="pbstr_lastTerm">Returns last term found in termbase. Should be given to SearchNext function.</param>
		/// <param name="pl_lastConceptID">Returns last concept ID found in termbase. Should be given to SearchNext function.</param>
		public string SearchPreviousExistTarget(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    c.OperationTimeout = Timeouts.Search;
                }
				return proxy.SearchPreviousExistTarget(Cookie, SearchExpression, LastTerm, l_lastConceptID, Index,
                    Maxhits, bstr_sourceIndex, bstr_targetIndex, IgnoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Search in termbase for a given query.
		/// </summary>
		/// <param name="termbasesParams">search params - e.g. indexes and queries per termbase</param>
		/// <param name="MultiTermSearchParams">search params per multiterm id</param>
		/// <param name="searchInfo">search info for multiterms ordered by them as in MultiTermSearchParams</param>
		/// <returns>array of hit terms for the first multiterm.</returns>
		public HitTerm[] MultisearchPrev(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] MultiTermSearchParams, out SearchInfo[] searchInfo)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    c.OperationTimeout = Timeouts.Search;
                }
				// The returned hits belong to the first multiterm only. searchInfo follows the
				// order of MultiTermSearchParams.
				return proxy.MultisearchPrev(termbasesParams, MultiTermSearchParams, out searchInfo);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Search next id multiterms searches.
		/// </summary>
		/// <param name="termbasesParams">search params - e.g. indexes and queries per termbase</param>
		/// <param name="MultiTermSearchParams">search params per multiterm id</param>
		/// <param name="searchInfo">search info for multiterms ordered by them as in MultiTermSearchParams</param>
		/// <returns>array of hit terms for the first multiterm.</returns>
		public HitTerm[] MultisearchNext(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] MultiTermSearchParams, out SearchInfo[] searchInfo)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    c.OperationTimeout = Timeouts.Search;
                }
				return proxy.MultisearchNext(termbasesParams, MultiTermSearchParams, out searchInfo);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Search in termbase for a given query.
		/// </summary>
		/// <param name="termbasesParams">search params - e.g. indexes and queries per termbase</param>
		/// <param name="MultiTermSearchParams">search params per multiterm id</param>
		/// <param name="searchInfo">search info for multiterms ordered by them as in MultiTermSearchParams</param>
		/// <returns>array of hit terms for the first multiterm. User MultitermSearchPrev for previous hits.</returns>
		public HitTerm[] Multisearch(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] MultiTermSearchParams, out SearchInfo[] searchInfo)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    c.OperationTimeout = Timeouts.Search;
                }
				return proxy.Multisearch(termbasesParams, MultiTermSearchParams, out searchInfo);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		#endregion
		
		#region Security methods
		/// <summary>
		/// Returns xml representation of all users.
		/// </summary>
		public string SecurityGetUsers(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.SecurityGetUsers(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns xml representation containing a pair of user's id and name.
		/// </summary>
		public string SecurityGetUsersWithUserIds(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.SecurityGetUsersWithUserIds(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Adds a new user with the specified parameters. This function does not
		/// provide any roles for the user. Function will return user ID.
		/// </summary>
		/// <returns>id of user</returns>
		public int SecurityAddUser(string Cookie, string bstrUserId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.SecurityAddUser(Cookie, bstrUserId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Deletes the user with the specified ID
		/// </summary>
		public void SecurityDeleteUser(string Cookie, string bstrUserId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.SecurityDeleteUser(Cookie, bstrUserId);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		

		/// <summary>
		/// Returns XML representation of all roles.
		/// </summary>
		public string SecurityGetRoles(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.SecurityGetRoles(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Gets the XML of a role
		/// </summary>
		/// <param name="varRole">int or string</param>
		public string SecurityGetRole(string Cookie, object varRole)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// varRole may be an int id or a string name, and it travels as object. The service
				// contract's serialization must accept whichever type is passed.
				return proxy.SecurityGetRole(Cookie, varRole);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Adds a new role with the description and name provided in the xml string.
		/// </summary>
		/// <returns>id of the new role</returns>
		public int SecurityAddRole(string Cookie, string bstrRoleXml)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.SecurityAddRole(Cookie, bstrRoleXml);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Deletes the user role. Any users beloning to the role will lose the
		/// rights assigned to the role, but will remain present in the users'
		/// list.
		///
		/// Note that the admin role cannot be removed.
		/// </summary>
		public void SecurityDeleteRole(string Cookie, object varRole)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// By the docs, the server refuses to delete the admin role. Users in the deleted
				// role keep their accounts.
				proxy.SecurityDeleteRole(Cookie, varRole);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Updates the role
		/// </summary>
		public void SecurityUpdateRole(string Cookie, string bstrRoleXml)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.SecurityUpdateRole(Cookie, bstrRoleXml);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Adds a user to a role.
		/// </summary>
		public void SecurityAddRoleToUser(string Cookie, string bstrUserId, object varRole)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.SecurityAddRoleToUser(Cookie, bstrUserId, varRole);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Removes a user from a role.
		/// </summary>
		public void SecurityDeleteRoleFromUser(string Cookie, string bstrUserId, object varRole)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.SecurityDeleteRoleFromUser(Cookie, bstrUserId, varRole);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Lists the roles to which a user belongs.
		/// </summary>
		public string SecurityGetUserRoles(string Cookie, string bstrUserId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.SecurityGetUserRoles(Cookie, bstrUserId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Lists the users that belong to a role.
		/// </summary>
		public string SecurityGetRoleUsers(string Cookie, string bstrroleName)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.SecurityGetRoleUsers(Cookie, bstrroleName);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

        /// <summary>
        /// Get all users that are assigned to the specified termbase to the specifided
        /// WG Group Share role.
        /// </summary>
        /// <returns>
        /// The GS Roles assigned to the termbase role and their users.
        /// If the Termbase is not collaborating then null is returned.
        /// </returns>
        public virtual GroupShareRole[] SecurityGetGroupShareRoles(string cookie, int termbaseRoleId)
		{
            // Null here means the termbase is not collaborating. Subclasses supply real roles.
            return (null);
		}

        /// <summary>
        /// Add a user to a WG Group Share Role
        /// </summary>
        public virtual void SecurityAddGroupShareRole(string cookie, int termbaseRoleId, Guid gsRoleId)
        {
        }

        /// <summary>
        /// Remove a user from a WG Group Share Role
        /// </summary>
        public virtual void SecurityRemoveGroupShareRole(string cookie, int termbaseRoleId, Guid gsRoleId)
        {
        }

		#endregion
		
		#region Termbase methods
		/// <summary>
		/// Returns name of termbase
		/// </summary>
		public string TermbaseName(string cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseName(cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Retrieves the entry schema from the database.
		/// </summary>
		public string TermbaseInnerSchema(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseInnerSchema(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns termbase definition.
		/// </summary>
		public string TermbaseDefinition(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseDefinition(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns termbase statistics.
		/// </summary>
		public string TermbaseStatistics(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseStatistics(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Determines if termbase setting support any kind of security.
		/// </summary>
		public bool TermbaseSecurity(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseSecurity(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Changes the definition of termbase.
		/// </summary>
		public void TermbaseUpdateDefinition(string Cookie, string NewDefinition)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseUpdateDefinition(Cookie, NewDefinition);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Reorganizes the termbase indexes and statistics.
		/// </summary>
		public void TermbaseReorganize(string Cookie, out string taskId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// Starts the reorganization and returns at once with a taskId. Progress is polled
				// through ServerGetTaskState.
				proxy.TermbaseReorganize(Cookie, out taskId);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Receives exclusive lock on the termbase. Has to be called before termbase update.
		/// </summary>
		public void TermbaseSetExclusiveAccess(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// By the docs, this must be called before a termbase update.
				proxy.TermbaseSetExclusiveAccess(Cookie);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Get a concept in a termbase, without catalog filter.
		/// </summary>
		public string TermbaseGetConcept(string Cookie, int lConceptID, int l_UserID, bool vb_fromExport, bool vb_fromMon)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetConcept(Cookie, lConceptID, l_UserID, vb_fromExport, vb_fromMon);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Get a concept in a termbase, optionally with catalog filter.
		/// </summary>
		public string TermbaseGetConceptX(string Cookie, int lConceptID, int l_UserID, bool vb_fromExport, bool vb_fromMon, int l_activeCatalogueObjectId, bool vb_fullForm)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetConceptX(Cookie, lConceptID, l_UserID, vb_fromExport, vb_fromMon, l_activeCatalogueObjectId, vb_fullForm);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

        /// <summary>
        /// Used when a concept needs to be updated without triggering a cache update (xrefs &amp; concept count).
        /// This method should not be used unless it's to update the XRef count cache. 
        /// </summary>
        public virtual void TermbaseUpdateContentWithoutCacheUpdate(string cookie, string newContent, int conceptID)
        {
        }

		/// <summary>
		/// Adds a new concept.
		/// </summary>
		/// <param name="Import">
		/// If equal to <c>true</c> than new concept will be entered validated against entry class.
		/// </param>
		public int TermbaseAddConcept(string Cookie, string Concept, bool Import)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseAddConcept(Cookie, Concept, Import);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Inserts blob.
		/// </summary>
		/// <param name="bstr_tag">Will be automatically converted to small case</param>
		public int TermbaseAddBLOB(string Cookie, int l_conceptID, string bstr_tag, string bstr_blob64)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseAddBLOB(Cookie, l_conceptID, bstr_tag, bstr_blob64);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Gets the tag and base64 data of a blob.
		/// </summary>
		public void TermbaseGetBLOB(string Cookie, int l_blobID, out string pbstr_tag, out string pbstr_blob64)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseGetBLOB(Cookie, l_blobID, out pbstr_tag, out pbstr_blob64);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Modifies a single concept.
		/// </summary>
		/// <param name="lConceptID">ID of the concept to moidfy.</param>
		/// <param name="Concept">Concept serialized to string.</param>
		/// <param name="ConceptCookie">lock cookie, must be obtained via <see cref="TermbaseLockConcept"/></param>
		public void TermbaseUpdateConcept(string Cookie, int lConceptID, string Concept, string ConceptCookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// ConceptCookie must come from TermbaseLockConcept for this concept, or the server
				// rejects the update.
				proxy.TermbaseUpdateConcept(Cookie, lConceptID, Concept, ConceptCookie);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Removes a concept.
		/// </summary>
		public void TermbaseDeleteConcept(string Cookie, int lConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseDeleteConcept(Cookie, lConceptID);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Locks a concept for update.
		/// </summary>
		/// <param name="Steal">
		/// If <c>true</c> than concept will be locked even if there is other lock exists.
		/// </param>
		public string TermbaseLockConcept(string Cookie, int lConceptID, bool Steal)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// With Steal true the lock is taken even if another user holds it. That user's
				// later update with their old lock cookie then fails.
				return proxy.TermbaseLockConcept(Cookie, lConceptID, Steal);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Unlocks a concept.
		/// </summary>
		public void TermbaseUnlockConcept(string Cookie, int lConceptID, string ConceptCookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseUnlockConcept(Cookie, lConceptID, ConceptCookie);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Gets lock information for a concept.
		/// </summary>
		/// <returns>
		/// 'Who' row of Locks.dat, the name of the user
		/// </returns>
		public string TermbaseGetLockInfo(string Cookie, int lConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetLockInfo(Cookie, lConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Search in termbase for a given query.
		/// </summary>
		/// <param name="Cookie">User's cookie</param>
		/// <param name="Index">
		/// Index name to use, e.g. 'tig01'.
		/// </param>
		/// <param name="Query">
		/// Query, e.g. 'hello' or '(hello OR world) &amp; translat*'.
		/// </param>
		/// <param name="l_startingID">
		/// Determines on which Concept ID to start from. If equal to zero, 
		/// search starts with the term alphabetically greater or equal to Query.
		/// </param>
		/// <param name="Maxhits">Number of hits allocated.</param>
		/// <param name="bstr_sourceIndex">
		/// Determines the source language for cross-link support.
		/// </param>
		/// <param name="bstr_targetIndex">
		/// Determines the target language for cross-link support.
		/// </param>
		/// <param name="IgnoreFilter">
		/// True if filters should be ignored.
		/// </param>
		/// <param name="pl_searchSpace">Returns the search space.</param>
		/// <param name="pbstr_lastTerm">
		/// Returns last term found in termbase.
		/// Should be given to SearchNext function.
		/// </param>
		/// <param name="pl_lastConceptID">
		/// Returns last concept ID found in termbase.
		/// Should be given to SearchNext function.
		/// </param>
		public string TermbaseSearch(string Cookie, string Index, string Query, int l_startingID, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    // Same search timeout as the other search entry points.
                    c.OperationTimeout = Timeouts.Search;
                }
				return proxy.TermbaseSearch(Cookie, Index, Query, l_startingID, Maxhits, bstr_sourceIndex, bstr_targetIndex, IgnoreFilter, isFromOnline, out pl_searchSpace, out pbstr_lastTerm, out pl_lastConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Browses termbase in a given direction from the given term.
		/// </summary>
		/// <param name="Index">
		/// Index name to use, e.g. 'tig01'.
		/// </param>
		/// <param name="Startingpoint">
		/// Starting term for browsing.
		/// </param>
		/// <param name="EntryId">
		/// Entry ID for additonal exact term match.
		/// </param>
		/// <param name="Direction">
		/// 0 - browse from current term,
		/// 1 - browse previous,
		/// 2 - browse next
		/// </param>
		/// <param name="Maxhits">
		/// Max hits to return.
		/// </param>
		/// <returns>
		/// XML string with results, following nodes are expected:
		/// <list type="bullet">
		///     <item>
		///         EntryId
		///     </item>
		///     <item>
		///         Headword
		///     </item>
		/// </list>
		/// </returns>
		public string TermbaseBrowse(string Cookie, string Index, string Startingpoint, int EntryId, int Direction, int Maxhits)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// Direction takes 0 for the current term, 1 for previous and 2 for next. Other
				// values go to the server unchecked.
				return proxy.TermbaseBrowse(Cookie, Index, Startingpoint, EntryId, Direction, Maxhits);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns Concept ID array starting at the specified point counting in either 
		/// direction. This array can and most often will have empty entries to mark the 
		/// concepts that are filtered.
		/// </summary>
		/// <param name="l_startingID">concept id to start</param>
		/// <param name="l_count">
		/// How many concepts to check, can be negative for 
		/// reverse search
		/// </param>
		/// <param name="l_IDCount">returns number of concept IDs</param>
		public int[] TermbaseGetConceptIDs(string Cookie, int l_startingID, int l_count, out int l_IDCount)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// A negative l_count walks backwards. By the docs, the array may contain empty
				// entries for filtered concepts, so l_IDCount and the array length can differ in
				// meaning.
				return proxy.TermbaseGetConceptIDs(Cookie, l_startingID, l_count, out l_IDCount);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns xml containing concept IDs instead of an array
		/// </summary>
		/// <param name="l_startingID">concept id to start</param>
		/// <param name="l_count">
		/// How many concepts to check, can be negative for 
		/// reverse search
		/// </param>
		/// <param name="l_IDCount">returns number of concept IDs</param>
		public string TermbaseGetConceptIDsXml(string Cookie, int l_startingID, int l_count, out int l_IDCount)
		{
			
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetConceptIDsXml(Cookie, l_startingID, l_count, out l_IDCount);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Returns true if currently logged on user can access catalog pane.
		/// </summary>
		public bool TermbaseGetCatalog(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetCatalog(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Gets the languages the user can read.
		/// </summary>
		public void TermbaseLanguagesRead(string Cookie, out string pLanguagesRead)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseLanguagesRead(Cookie, out pLanguagesRead);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		
		/// <summary>
		/// Gets the languages the user can write.
		/// </summary>
		public void TermbaseLanguagesWrite(string Cookie, out string pLanguagesWrite)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseLanguagesWrite(Cookie, out pLanguagesWrite);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		public virtual void TermbaseLanguagesRemove(string Cookie, out string pLanguagesRemove)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseLanguagesRemove(Cookie, out pLanguagesRemove);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Tests if a given concept is present in termbase.
		/// </summary>
		public bool TermbaseIsConceptPresent(string Cookie, int lConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseIsConceptPresent(Cookie, lConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Determines if termbase has been published, leaves in session variables
		/// and sets termbase status to published
		/// </summary>
		public void TermbaseSetPublished(string Cookie, bool vb_published)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseSetPublished(Cookie, vb_published);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns xml string with list of terms that could
		/// be homonyms.
		/// </summary>
		/// <param name="bstr_index">index name, e.g tig01</param>
		/// <param name="bstr_source">source language</param>
		/// <param name="bstr_target">target language</param>
		public string TermbaseGetHomonyms(string bstr_cookie, string bstr_index, string bstr_source, string bstr_target)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetHomonyms(bstr_cookie, bstr_index, bstr_source, bstr_target);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns browsable context elements
		/// </summary>
		public string TermbaseContextBrowse(string Cookie, object varHits, int lConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseContextBrowse(Cookie, varHits, lConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		
		/// <summary>
		/// Checks to see if the indexed element in the termbase
		/// matches the filter.
		/// </summary>
		public bool TermbaseConceptMatchesFilter(string Cookie, int lConceptID, int lFilterId, string bstr_sourceindex, string bstr_targetindex)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseConceptMatchesFilter(Cookie, lConceptID, lFilterId, bstr_sourceindex,
                    bstr_targetindex);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns xml list of the languages of this termbase
		/// </summary>
		public string TermbaseGetLanguages(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetLanguages(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Adds incomplete entry. Usefull to reserve new entries when security is
		/// provided be the termbase.
		/// </summary>
		/// <param name="Import">
		/// If equal to true than new incomplete entry will 
		/// be entered validated against entry class.
		/// </param>
		public int TermbaseIncompleteEntry(string Cookie, string Concept, bool Import)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseIncompleteEntry(Cookie, Concept, Import);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns xml list of validationsearch results.
		/// </summary>
		public string TermbaseValidationSearch(string Cookie, string option, int Maxhits)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseValidationSearch(Cookie, option, Maxhits);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns next/previous concept in the target language.
		/// </summary>
		public string TermbaseGetCrossLinkedConcept(string Cookie, object Index, string Term, int l_currentConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetCrossLinkedConcept(Cookie, Index, Term, l_currentConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns <c>true</c> if given concept matches the filter.
		/// </summary>
		public bool TermbaseConceptFilterMatch(string Cookie, string Concept, int FilterId, string bstr_sourceindex, string bstr_targetindex)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseConceptFilterMatch(Cookie, Concept, FilterId, bstr_sourceindex,
                    bstr_targetindex);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns next term from termbase in alphbetical order of the given index
		/// </summary>
		public string TermbaseBrowseNext(string Cookie, string Term, string Index, out string NextTerm)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseBrowseNext(Cookie, Term, Index, out NextTerm);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns previous term from termbase in alphbetical order of the given index
		/// </summary>
		public string TermbaseBrowsePrevious(string Cookie, string Term, string Index, out string PrevTerm)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseBrowsePrevious(Cookie, Term, Index, out PrevTerm);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Activates query filter.
		/// </summary>
		public void TermbaseActivateFilter(string Cookie, int FilterId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseActivateFilter(Cookie, FilterId);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Deactivates query filter.
		/// </summary>
		public void TermbaseDeactivateFilter(string Cookie, int FilterId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseDeactivateFilter(Cookie, FilterId);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Search in termbase for a given query.
		/// </summary>
		/// <param name="Cookie">User's cookie</param>
		/// <param name="Maxhits">Number of hits allocated.</param>
		/// <param name="IgnoreFilter">True if filters should be ignored.</param>
		/// <param name="pbstr_lastTerm">Returns last term found in termbase. Should be given to SearchNext function.</param>
		/// <param name="pl_lastConceptID">Returns last concept ID found in termbase. Should be given to SearchNext function.</param>
		public string TermbaseSearchNext(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    c.OperationTimeout = Timeouts.Search;
                }
				return proxy.TermbaseSearchNext(Cookie, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits,
                    bstr_sourceIndex, bstr_targetIndex, IgnoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Search in termbase for a given query.
		/// </summary>
		/// <param name="Cookie">User's cookie</param>
		/// <param name="Maxhits">Number of hits allocated.</param>
		/// <param name="IgnoreFilter">True if filters should be ignored.</param>
		/// <param name="pbstr_lastTerm">Returns last term found in termbase. Should be given to SearchNext function.</param>
		/// <param name="pl_lastConceptID">Returns last concept ID found in termbase. Should be given to SearchNext function.</param>
		public string TermbaseSearchPrevious(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceindex, string bstr_targetindex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
                var c = proxy as System.ServiceModel.IClientChannel;
                if (c != null)
                {
                    c.OperationTimeout = Timeouts.Search;
                }
				return proxy.TermbaseSearchPrevious(Cookie, SearchExpression, LastTerm, l_lastConceptID, Index,
                    Maxhits, bstr_sourceindex, bstr_targetindex, IgnoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Browses termbase from the given starting point.
		/// </summary>
		/// <param name="Index">
		/// Index name to use, e.g. 'tig01', [ALL] to consider all indexes.
		/// </param>
		/// <param name="Startingpoint">
		/// Starting term for browsing or "[QUERY:]qxxxxxx" if string is querie id.
		/// </param>
		/// <returns>
		/// a collection of initial browse records
		/// </returns>
		public string TermbaseBrowseUnique(string Cookie, string Index, string Startingpoint, int Maxhits)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseBrowseUnique(Cookie, Index, Startingpoint, Maxhits);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns number of entries.
		/// </summary>
		public int TermbaseGetEntryCount(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetEntryCount(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Get concept read from the properties or catalog
		/// </summary>
		/// <returns>
		/// Concept Read Object ID
		/// </returns>
		public int TermbaseGetConceptRead(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetConceptRead(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Get concept read/write from the properties or catalog
		/// </summary>
		/// <returns>
		/// Concept Write Object ID
		/// </returns>
		public int TermbaseGetConceptWrite(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetConceptWrite(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// xml of concept ids that have unknown catalog bindings.
		/// </summary>
		public string TermbaseGetEntryClassesUnknown(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetEntryClassesUnknown(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Gets query filter XML.
		/// </summary>
		public string TermbaseGetActiveFilter(string Cookie, out int lFilterId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetActiveFilter(Cookie, out lFilterId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns xml list of terms matching
		/// to the given sentence.
		/// </summary>
		/// <param name="Cookie">cookie</param>
		/// <param name="bstr_index">index value, e.g. tig01 or [ALL] to debug against all cross-links</param>
		/// <param name="bstr_sentence">sentence to debug</param>
		/// <param name="l_maxHits">max number of hits to deliver</param>
		public string TermbaseFindTerms(string Cookie, string bstr_index, string bstr_sentence, int l_maxHits)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseFindTerms(Cookie, bstr_index, bstr_sentence, l_maxHits);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Checks if termbase has nonsystem objects in catalog
		/// </summary>
		public bool TermbaseExistNonSystemObjects(string Cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseExistNonSystemObjects(Cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns entry id given some entry id in termbase.
		/// </summary>
		public string TermbaseConceptBrowse(string bstr_cookie, string bstr_index, int l_conceptID, int eo_direction, int l_hits)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseConceptBrowse(bstr_cookie, bstr_index, l_conceptID, eo_direction, l_hits);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns whether the concept is complete.
		/// </summary>
		public bool TermbaseIsConceptComplete(string bstr_cookie, int l_conceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseIsConceptComplete(bstr_cookie, l_conceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns xml list of all locked concepts.
		/// </summary>
		public string TermbaseGetConceptLocks(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetConceptLocks(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Unlocks the concept.
		/// </summary>
		public void TermbaseBreakLock(string bstr_cookie, int l_conceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseBreakLock(bstr_cookie, l_conceptID);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Modifies termbase name and/or description
		/// </summary>
		public void TermbaseChangeNameAndDefinition(string bstr_cookie, string bstr_name, string bstr_description)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseChangeNameAndDefinition(bstr_cookie, bstr_name, bstr_description);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Get entry class xml.
		/// </summary>
		public string GetTermbaseEntryClasses(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetTermbaseEntryClasses(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Modifes only entry class values of all concept.
		/// </summary>
		public void TermbaseChangeEntryClasses(string bstr_cookie, string bstr_entryClassesXML)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseChangeEntryClasses(bstr_cookie, bstr_entryClassesXML);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns default entry class xml.
		/// </summary>
		public string TermbaseGetDefaultEntryClass(string bstr_cookie, out int pl_entryClassID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetDefaultEntryClass(bstr_cookie, out pl_entryClassID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns <c>true</c> if current user has any rights
		/// to edit this termbase
		/// </summary>
		public bool TermbaseHasAnyWriteRights(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseHasAnyWriteRights(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns <c>true</c> if current user has any rights
		/// to delete concepts in this termbase
		/// </summary>
		public virtual bool TermbaseCanDeleteEntry(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// Virtual so that a subclass can answer without a server round trip.
				return proxy.TermbaseCanDeleteEntry(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Returns <c>true</c> if current user has any rights
		/// to copy concepts in this termbase
		/// </summary>
		public virtual bool TermbaseCanCopyEntry(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseCanCopyEntry(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns <c>true</c> if Merging is possible (has write access and it is not publication database)
		/// </summary>
		public virtual bool TermbaseCanMergeEntry(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseCanMergeEntry(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Returns <c>true</c> if current user has any rights
		/// to copy/merge concepts in this termbase
		/// </summary>
		public virtual bool TermbaseCanBatchOperations(string bstr_cookie)
		{
			// The base connector always reports no batch rights. A subclass must override this to
			// enable batch operations.
			return false;
		}
		/// <summary>
		/// Returns <c>true</c> if current user has any rights
		/// to change entry class.
		/// </summary>
		public bool TermbaseCanChangeEntryClass(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseCanChangeEntryClass(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns Next concept ID available
		/// </summary>
		public void TermbaseGetNextConceptID(string bstr_cookie, out int pl_conceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseGetNextConceptID(bstr_cookie, out pl_conceptID);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Deletes multimedia file associated with particular concept. Usefull when concept is deleted.
		/// </summary>
		public void TermbaseDeleteMultimedia(string bstr_cookie, int l_conceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseDeleteMultimedia(bstr_cookie, l_conceptID);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns catalog filtered concept depending on security filter rights 
		/// given for particular concept. Normally, all languages are present except
		/// the ones marked explicitely for no access. This is for server side purposes.
		/// </summary>
		public string TermbaseApplyWriteSecurity(string bstr_cookie, string bstr_concept)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseApplyWriteSecurity(bstr_cookie, bstr_concept);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns number of entries per language.
		/// </summary>
		public int TermbaseGetTermCount(string bstr_cookie, string bstr_index)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetTermCount(bstr_cookie, bstr_index);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Returns full path for this termbase.
		/// </summary>
		public string GetTermbaseFullPath(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetTermbaseFullPath(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// <c>true</c> if termbase is read only for this user
		/// </summary>
		public bool TermbaseIsReadOnly(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseIsReadOnly(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Returns days since 01.01.1970 of the last modification.
		/// </summary>
		public int TermbaseGetChangeDate(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// The value counts days since 01.01.1970, not a DateTime. For example, 1 means
				// 02.01.1970.
				return proxy.TermbaseGetChangeDate(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Gets whether import/export from/to this termbase is allowed.
		/// </summary>
		public void TermbaseGetCanImportExport(string bstr_cookie, out bool canImport, out bool canExport)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseGetCanImportExport(bstr_cookie, out canImport, out canExport);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Allows to instruct developer to export into inner format or into Input XML format
		/// </summary>
		public void TermbaseGetMustUseInputModel(string bstr_cookie, out bool mustUseInputModel)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseGetMustUseInputModel(bstr_cookie, out mustUseInputModel);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Returns days since 01.01.1970 of the expiry date.
		/// Returns 0 if termbase is not limited by date.
		/// </summary>
		public int TermbaseGetExpiryDate(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// Zero means no expiry date. Any other value counts days since 01.01.1970.
				return proxy.TermbaseGetExpiryDate(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Browses termbase in a given direction from the given term.
		/// </summary>
		/// <param name="Index">Index name to use, e.g. 'tig01', [ALL] to consider all indexes.</param>
		/// <param name="startingTerm">
		/// Starting term for browsing or "[QUERY:]qxxxxxx" if string is querie id.
		/// </param>
		/// <param name="EntryId">Entry ID for additonal exact term match.</param>
		/// <param name="direction">0 - browse from current term, 1 - browse previous, 2 - browse next</param>
		/// <param name="maxhits">Max hits to return.</param>
		/// <param name="SourceIndex">Determines the source language for cross-link support.</param>
		/// <param name="TargetIndex">Determines the target language for cross-link support.</param>
		/// <returns>
		/// XML string with results, following nodes are expected:
		///     EntryId
		///     Headword
		///</returns>
		public string TermbaseBrowseEx(string Cookie, string Index, string startingTerm, int EntryId, int direction, int maxhits, string SourceIndex, string TargetIndex, bool IgnoreFilter)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseBrowseEx(Cookie, Index, startingTerm, EntryId, direction, maxhits, SourceIndex, TargetIndex, IgnoreFilter);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

		/// <summary>
		/// Returns xml list of inconsistent homonyms for this termbase and language
		/// </summary>
		/// <param name="bstr_source">Source language</param>
		public string TermbaseGetInconsistentHomonyms(string bstr_cookie, string bstr_index, string bstr_source, string bstr_target)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetInconsistentHomonyms(bstr_cookie, bstr_index, bstr_source, bstr_target);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		public void TermbaseReorganizeEx(string Cookie, bool fullReorg, bool fromImport, out string taskId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// Like TermbaseReorganize, this returns a taskId for polling rather than waiting
				// for completion.
				proxy.TermbaseReorganizeEx(Cookie, fullReorg, fromImport, out taskId);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		public string TermbaseGetSearchStatistics(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseGetSearchStatistics(bstr_cookie);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <param name="removeBefore">reset only search stats before certain date</param>
		public void TermbaseResetSearchStatistics(string bstr_cookie, DateTime removeBefore)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseResetSearchStatistics(bstr_cookie, removeBefore);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		public void TermbaseResetConnectionMode(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseResetConnectionMode(bstr_cookie);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Extract current database to the file at the location on server
		/// </summary>
		public void TermbaseExtractTermbaseToFile(string bstr_cookie, string bstr_filePath)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.TermbaseExtractTermbaseToFile(bstr_cookie, bstr_filePath);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		/// <summary>
		/// Merges the concept with the existing one
		/// </summary>
		/// <param name="content">if usercookie.ConvertFromServerEntryToClientEntry()</param>
		public string TermbaseMergeEntries(string bstr_cookie, string userName, string content, int entryId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseMergeEntries(bstr_cookie, userName, content, entryId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		/// <summary>
		/// Browse with filters
		/// </summary>
		/// <param name="Source">Source Language for source filters</param>
		/// <param name="Target">Target Language for target filters</param>
		public string TermbaseBrowseFiltered(string bstr_cookie, string Source, string Target, string Startingpoint, int entryId, int Direction, int Maxhits)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.TermbaseBrowseFiltered(bstr_cookie, Source, Target, Startingpoint, entryId, Direction, Maxhits);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		public virtual string TermbaseGetOrganization(string termbaseName, out string organizationName)
		{
			// The base connector knows no organization and returns null both in the out parameter
			// and as the result.
			organizationName = null;
			return null;
		}
		
		public void PrepareEncryption(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.PrepareEncryption(bstr_cookie);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		public string EncryptConcepts(string bstr_cookie, int l_startingConcept, out int pl_encryptedConcepts, out int pl_LastUsedConceptID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				// Encrypts in batches. Pass pl_LastUsedConceptID as the starting concept of the
				// next call to go on from where this batch stopped.
				return proxy.EncryptConcepts(bstr_cookie, l_startingConcept, out pl_encryptedConcepts, out pl_LastUsedConceptID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		public void ValidateEncryption(string bstr_cookie, bool vb_readOnly, int l_expiryDate)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.ValidateEncryption(bstr_cookie, vb_readOnly, l_expiryDate);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		public void CancelEncryption(string bstr_cookie)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				proxy.CancelEncryption(bstr_cookie);
				return;
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		public string GetConceptHTML(string cookie, int conceptID, int layoutID, string SourceIndex, string TargetIndex, string virtualPath, string fullTextSearchString, bool forEditing, string xrefUrl, string entryName, out string multimediaId, string termbaseEntryClasses)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetConceptHTML(cookie, conceptID, layoutID, SourceIndex, TargetIndex, virtualPath,fullTextSearchString, forEditing, xrefUrl, entryName, out multimediaId, termbaseEntryClasses);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		public string GetConceptHTMLX(string Cookie, string concept, int layoutID, string SourceIndex, string TargetIndex, string virtualPath, string fullTextSearchString, bool forEditing, string xrefUrl, string entryName, string termbaseEntryClasses)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetConceptHTMLX(Cookie, concept, layoutID, SourceIndex, TargetIndex, virtualPath,fullTextSearchString, forEditing, xrefUrl, entryName, termbaseEntryClasses);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		
		public string GetConceptCSS(string cookie, int objectID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetConceptCSS(cookie, objectID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		public string GetInconsistencyXML(string bstr_cookie, string tbName, string term, int duplicateFilterId)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetInconsistencyXML(bstr_cookie, tbName, term, duplicateFilterId);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}
		public string GetConceptCSSX(string cookie, int objectID)
		{
			ITerminologyConnectionProvider proxy = null;
			bool channelFailed = false;
			try
			{
                CallCounter++;
				proxy = GetProxy();
				
				return proxy.GetConceptCSSX(cookie, objectID);
			}
			catch (FaultException<ServiceError> ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (FaultException ex)
			{
				Exception serviceException = ProcessServiceException(ex);
				channelFailed = ProcessException(serviceException);
				throw serviceException;
			}
			catch (Exception ex)
			{
				channelFailed = ProcessException(ex);
				throw;
			}
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
		}

        public void JobAbort(string UserCookie, string jobId)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                proxy.JobAbort(UserCookie, jobId);
                return;
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// Create MT server import/export job with available initial file location.
        /// Server core will do the rest.
        /// </summary>
        /// <param name="jobType">job type</param>
        /// <param name="catalogueId">catalogue object</param>
        /// <param name="initData">
        /// data depends on job type, see what to provide in relevant wrapper methods
        /// </param>
        public string JobCreate(string IermbaseCookie, int jobType, int catalogueId, int uid, string initData)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                // initData's format depends on jobType. The returned job id is what the other Job*
                // calls expect.
                return proxy.JobCreate(IermbaseCookie, jobType, catalogueId, uid, initData);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// Remove aborted or completed job.
        /// </summary>
        public void JobDelete(string UserCookie, string jobId)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                
                proxy.JobDelete(UserCookie, jobId);
                return;
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// Notifies the server that input file is ready for the current running job.
        /// </summary>
        public void JobInputFileReady(string TermbaseCookie, string jobId)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                proxy.JobInputFileReady(TermbaseCookie, jobId);
                return;
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// Returns all jobs in the system.
        /// </summary>
        public string JobGetAllJobs(string UserCookie)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                return proxy.JobGetAllJobs(UserCookie);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// Returns all jobs belonged to this client/process.
        /// </summary>
        public string JobGetUserJobs(string UserCookie)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                
                return proxy.JobGetUserJobs(UserCookie);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// Used to monitor job progress
        /// </summary>
        public string JobGetStatus(string UserCookie, string jobId)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                return proxy.JobGetStatus(UserCookie, jobId);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// Used to ping the server while the job is progressing.
        /// </summary>
        /// <param name="TermbaseCookie">Termbase Cookie</param>
        /// <param name="jobId">from JobCreate</param>
        public void JobKeepAlive(string TermbaseCookie, string jobId, int progress)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                
                // Must be called repeatedly while a job runs, reporting progress.
                proxy.JobKeepAlive(TermbaseCookie, jobId, progress);
                return;
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// Used to report an error
        /// </summary>
        /// <param name="jobId">from JobCreate</param>
        /// <param name="statusXML">actual status</param>
        public bool JobSetError(string UserCookie, string jobId, string statusXML)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                
                return proxy.JobSetError(UserCookie, jobId, statusXML);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// This command will tell us whether the job is completed and the output is ready for export.
        /// </summary>
        public string JobGetOutputFilePathforExport(string jobId)
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                
                return proxy.JobGetOutputFilePathforExport(jobId);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }

        /// <summary>
        /// This will tell us where our job files will reside
        /// </summary>
        public string JobsGetFolderLocation()
        {
            ITerminologyConnectionProvider proxy = null;
            bool channelFailed = false;
            try
            {
                CallCounter++;
                proxy = GetProxy();
                
                return proxy.JobsGetFolderLocation();
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (FaultException ex)
            {
                Exception serviceException = ProcessServiceException(ex);
                channelFailed = ProcessException(serviceException);
                throw serviceException;
            }
            catch (Exception ex)
            {
                channelFailed = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, channelFailed);
            }
        }


        #endregion
    }
}
