/*
 * Logs a client into a MultiTerm business server and keeps the session data for the caller.
 * ConnectToServer builds user credentials from the provider credential, gets a connection provider
 * from the server connector factory and calls ServerLogIn. Afterwards it publishes the provider,
 * privilege, session cookie and user id through the read-only properties. GetTermbases needs that
 * stored provider and cookie, so it works only after ConnectToServer. Login failures are logged
 * and rethrown as the terminology provider's credential or connection exceptions.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Security.Authentication;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Security;
using log4net;
using Newtonsoft.Json;
using Garletor.Core.Globalization;
using Garletor.Enterprise2.MultiTerm.Client;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Connectors;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Terminology.TerminologyProvider.Core.Exceptions;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders
{
	using ConnectionException = Garletor.Terminology.TerminologyProvider.Core.Exceptions.ConnectionException;
	using InvalidCredentialsException = Garletor.Terminology.TerminologyProvider.Core.InvalidCredentialsException;

	internal class ServerTerminologyConnector
	{
		private readonly ILog _logger;

		/// <summary>
		/// These four are set only at the end of ConnectToServer; until then they keep their
		/// defaults: null, value 0, null and 0.
		/// </summary>
		public ITerminologyConnectionProvider TerminologyConnectionProvider { get; private set; }
		public UserPrivilege UserPrivilege { get; private set; }
		public string UserCookie { get; private set; }
		public int ConnectedUserId { get; private set; }

		public ServerTerminologyConnector(ILog log)
		{
			_logger = log;
		}
		
		/// <summary>
		/// Gets all the available termbases, including local termbases.
		/// </summary>
		/// <returns>A list of all found termbases.</returns>
		public System.Collections.Generic.IEnumerable<TermbaseEntity> GetTermbases()
		{
			// Uses the cookie from the last login; TermbaseXmlProcessor turns the provider's XML
			// reply into entities.
			return TermbaseXmlProcessor.GetTermbaseEntities(TerminologyConnectionProvider.ServerGetTermbases(UserCookie));
		}

		public void ConnectToServer(Uri uri, TerminologyProviderCredential credential)
		{
			ITerminologyConnectionProvider terminologyConnectionProvider = null;
		    string username = GetUserName(credential);

			Process thisProcess = Process.GetCurrentProcess();
		    string databaseLocation = thisProcess.MainModule.FileName;
		    string cookieRef = null;
		    int connectedUserId = 0;
		    int userPrivilegeInt = 0;
		    string businessServerConnection = MultiTermTerminologyProviderFactory.UnqualifyUri(uri);
			try
			{
			    var samlToken = SafeSamlObject(credential.Credential?.SamlToken);
				// The credential type is mapped by enum name. A TerminologyUserManagerTokenType
				// value whose name has no UserManagerTokenType counterpart makes Enum.Parse throw,
				// and the final catch turns that into a ConnectionException.
				var userCreds = new UserCredentials(credential.Credential.UserName, credential.Credential.Password, (UserManagerTokenType)Enum.Parse(typeof(UserManagerTokenType), credential.Credential.UserType.ToString())) 
                    { AuthToken = credential.Credential.AuthToken, ExpirationDate = credential.Credential.ExpirationDate, SamlToken = samlToken };
                var cache = IdentityInfoCache.Default;
                terminologyConnectionProvider = ServerConnectorFactory.GetServerConnector(cache, businessServerConnection, userCreds, true);
                // The Windows flag is true only for Windows-type credentials, and then the user
                // name sent is the current Windows user (see GetUserName). The executable path
                // travels as the database location, and the server returns the privilege as an
                // integer.
                userPrivilegeInt = terminologyConnectionProvider.ServerLogIn(businessServerConnection, username, false, Utils.GetClientUniqueId(username), Environment.MachineName, databaseLocation, credential.Credential.UserType == TerminologyUserManagerTokenType.Windows, out cookieRef, out connectedUserId);
			}
			catch (SecurityAccessDeniedException e)
			{
				_logger.ErrorFormat(CultureInfo.InvariantCulture, "Server login error was encountered connecting to {0} as {1}. Exception: {2}", uri, username, e);
				throw new InvalidCredentialsException(PluginResources.Error_InvalidLoginDetails, uri, credential, e);
			}
			catch (TimeoutException e)
			{
				_logger.ErrorFormat(CultureInfo.InvariantCulture, "Server login error was encountered connecting to {0} as {1}. Exception: {2}", uri, username, e);
				throw new ConnectionException(PluginResources.Error_Timeout, uri, e);
			}
			catch (ProtocolException e)
			{
				_logger.ErrorFormat(CultureInfo.InvariantCulture, "Server login error was encountered connecting to {0} as {1}. Exception: {2}", uri, username, e);
				throw new ConnectionException(PluginResources.Error_ServerConnectionError, uri, e);
			}
			catch (FaultException e)
			{
				_logger.ErrorFormat(CultureInfo.InvariantCulture, "Server error was encountered connecting to {0} as {1}. Exception: {2}", uri, username, e);
				// A fault whose code name is ActionNotSupported is logged but not rethrown.
				// Execution then continues below and stores the provider with privilege value 0, a
				// null cookie and user id 0.
				if (e.Code.Name != "ActionNotSupported")
				{
					throw new ConnectionException(PluginResources.Error_ServerConnectionError, uri, e);
				}
			}
			catch (Exception e)
			{
				// Any exception not matched above, such as a failed factory call or enum mapping,
				// becomes a ConnectionException with the invalid-login message.
				_logger.ErrorFormat(CultureInfo.InvariantCulture, "Server error was encountered connecting to {0} as {1}. Exception: {2}", uri, username, e);
				throw new ConnectionException(PluginResources.Error_InvalidLoginDetails, uri, e);
			}
			
			TerminologyConnectionProvider = terminologyConnectionProvider;
			// Enum.ToObject accepts any integer, so a privilege value the enum does not name is
			// stored as it is.
			UserPrivilege = (UserPrivilege)Enum.ToObject(typeof(UserPrivilege), userPrivilegeInt);
			UserCookie = cookieRef;
			ConnectedUserId = connectedUserId;
		}
		
		private static string GetUserName(TerminologyProviderCredential credential)
		{
			return credential.Credential.UserType == TerminologyUserManagerTokenType.Windows ? Utils.GetCurrentWindowsUserName() : credential.Credential.UserName;
        }

	    private static WCFToken SafeSamlObject(string samlToken)
	    {
	        if (samlToken == null)
	        {
	            return null;
	        }
	        // Expects the JSON form of a WCFToken. A null token yields null, so credentials
	        // without SAML still build.
	        return JsonConvert.DeserializeObject<WCFToken>(samlToken);
        }
    }
}
