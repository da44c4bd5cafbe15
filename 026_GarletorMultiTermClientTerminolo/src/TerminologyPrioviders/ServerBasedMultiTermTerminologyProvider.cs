using System;
using System.Linq;
using System.ServiceModel;
using log4net;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Terminology.TerminologyProvider.Core.Exceptions;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders
{
	/// <summary>
	/// Provides support for connecting to MultiTerm Server Termbases.
	/// </summary>
	public class ServerBasedMultiTermTerminologyProvider : AbstractMultiTermTerminologyProvider
	{
		/// <summary>
		/// SupportsUri matches these schemes without regard to case, for plain and TLS server
		/// connections.
		/// </summary>
		private const string ServerBasedMultiTermTermbaseUriSchemeHttp = "sdltb.http";
		private const string ServerBasedMultiTermTermbaseUriSchemeHttps = "sdltb.https";

        private bool _connecting;
		
		/// <summary>
		/// Returns true if the URI can be used by this termbase provider.
		/// </summary>
		/// <param name="terminologyProviderUri">The URI to be tested.</param>
		/// <returns>True if the Uri is supported by the termbase implementation.</returns>
		public new static bool SupportsUri(Uri terminologyProviderUri)
		{
			return string.Equals(terminologyProviderUri.Scheme, ServerBasedMultiTermTermbaseUriSchemeHttp, StringComparison.OrdinalIgnoreCase)
				   || string.Equals(terminologyProviderUri.Scheme, ServerBasedMultiTermTermbaseUriSchemeHttps, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServerBasedMultiTermTerminologyProvider"/> class.
		/// </summary>
		/// <param name="terminologyProviderUri">The URI of the termbase.</param>
		/// <param name="credentials">The credentials needed to connect to the termbase.</param>
		public ServerBasedMultiTermTerminologyProvider(Uri terminologyProviderUri, TerminologyProviderCredential credentials)
			: base(terminologyProviderUri, credentials)
		{
			var settings = new TermbaseSettings { Path = terminologyProviderUri.OriginalString };
			// Name starts as the id derived from the URI. InitializeTermbase looks the termbase up
			// by this value, and InitializeSelectedTermbase then replaces it with the server's
			// termbase name.
			Name = settings.GetId();
		}
		
		/// <summary>
		/// Initializes the MultiTerm terminology provider.
		/// </summary>
		/// <param name="credential">Credentials to connect to the <paramref name="terminologyProviderUri"/>.</param>
		/// <returns><value>True</value> if the termbase was loaded successfully; otherwise <value>false</value>.</returns>
		/// <exception cref="InvalidCredentialsException">Thrown when <paramref name="credential"/> does not provide a valid credential for the <paramref name="terminologyProviderUri"/>.</exception>
		/// <exception cref="TermbaseInitializationException">Thrown when termbase cannot not initialize successfully.</exception>
		/// <remarks>You must call this method prior to using any other methods on <see cref="ITerminologyProvider"/>.</remarks>
		public override bool Initialize(TerminologyProviderCredential credential)
		{
            // Both the credential object and its string form must be present. Otherwise this
            // throws before any state is touched.
            if (credential.Credential == null || string.IsNullOrWhiteSpace(credential.CredentialString))
            {
                throw new InvalidCredentialsException(PluginResources.Error_InvalidLoginDetails, Uri);
            }
            // Fast path: if we are already signed in with an equal credential, only the termbase
            // is reloaded, without a new server login.
            if (IsInitialized && credential.Equals(TerminologyCredential))
            {
                IsInitialized = InitializeTermbase();
                return IsInitialized;
            }
		    // While another call is connecting, this waits for that login to finish and returns
		    // true only if it succeeded with an equal credential.
		    if (_connecting)
		    {
		        lock (this)
		        {
		            if (IsInitialized && credential.Equals(TerminologyCredential))
		            {
		                return IsInitialized;
		            }
		        }
		    }
		    lock (this)
		    {
		        // Checked again under the lock because another thread may have finished connecting
		        // while this one waited.
		        if (IsInitialized && credential.Equals(TerminologyCredential))
		        {
		            IsInitialized = InitializeTermbase();
		            return IsInitialized;
		        }

		        _connecting = true;

		        // Logs out any previous session before the new login, so the old cookie is
		        // released.
		        Uninitialize();
		        _terminologyConnector = null;
		        IsInitialized = false;
		        string cookie = null;
		        int connectedUserId = 0;
		        UserPrivilege privilege = UserPrivilege.None;

		        ITerminologyConnectionProvider connectionProvider = null;
		        try
		        {
		            var connector = new ServerTerminologyConnector(LogManager.GetLogger(typeof(ServerTerminologyConnector).FullName));
		            connector.ConnectToServer(Uri, credential);
		            connectionProvider = connector.TerminologyConnectionProvider;
		            privilege = connector.UserPrivilege;
		            cookie = connector.UserCookie;
		            connectedUserId = connector.ConnectedUserId;
		        }
		        finally
		        {
		            // Runs even when the login throws. The connector is then null and
		            // IsInitialized stays false, so the next call attempts a full login again.
		            _terminologyConnector = connectionProvider;
                    TerminologyCredential = credential;
		            _connecting = false;
		        }

		        UserCookie = cookie;
		        ConnectedUserId = connectedUserId;
		        Privilege = (UserPrivilege)Enum.ToObject(typeof(UserPrivilege), privilege);
		        IsInitialized = InitializeTermbase();
		        return IsInitialized;
		    }
		}

		/// <summary>
		/// Connects to the termbase by making a call to the server termbase API.
		/// </summary>
		/// <param name="userId">The userId to use for the connection.</param>
		/// <returns>True if connection is successful.</returns>
		internal override bool ConnectTermbase(ref int userId)
		{
			try
			{
				string unused;
				// The second out value from the server is discarded.
				return _terminologyConnector.ServerConnect(UserCookie, Name, out userId, out unused);
			}
			catch (Exception e)
			{
				// Any failure, including calling this before a successful login, surfaces as a
				// TermbaseInitializationException.
				throw new TermbaseInitializationException(Name, Uri, e);
			}
		}

		/// <summary>
		/// Uninitializes the Termbase.
		/// </summary>
		/// <returns>False if terminology provider was not intialized or <see cref="Initialize"/> was not called at startup.</returns>
		public override bool Uninitialize()
		{
			lock (this)
			{
				if (!IsInitialized)
				{
					return false;
				}

				IsInitialized = false;
			}
		
			// Logout errors are only logged, so Uninitialize always completes and clears the
			// session fields.
			try
            {
				_terminologyConnector.ServerLogOut(UserCookie);
            }
			catch (Exception e)
			{
				Logger.ErrorFormat("Error disconnecting from {0}. Exception: {1}", Uri, e);
			}

			_terminologyConnector = null;
			UserCookie = null;
            ConnectedUserId = 0;

			// IsInitialized was cleared under the lock, so this returns false on both paths.
			return IsInitialized;
		}

		private bool InitializeTermbase()
		{
			var selectedTermbase = GetTermbase(Name);
			return InitializeSelectedTermbase(selectedTermbase);
		}

		/// <summary>
		/// Gets a termbase properties for the specified termbase.
		/// </summary>
		/// <param name="termbaseId">The name of the termbase.</param>
		/// <returns><see cref="TermbaseEntity"/> for connected termbase.</returns>
		private TermbaseEntity GetTermbase(string termbaseId)
		{
			// Uses an exact, case-sensitive name match and returns null when no termbase on the
			// server matches.
			return GetTermbaseEntities().FirstOrDefault(termbase => termbase.Name.Equals(termbaseId));
		}

		/// <summary>
		/// Gets all the available termbases, including local termbases.
		/// </summary>
		/// <returns>A list of all found termbases.</returns>
		public System.Collections.Generic.IEnumerable<string> GetTermbases()
		{
			return GetTermbaseEntities().Select(t => t.Name);
		}

		/// <summary>
		/// Gets all the available termbases, including local termbases.
		/// </summary>
		/// <returns>A list of all found termbases.</returns>
		public System.Collections.Generic.IEnumerable<TermbaseEntity> GetTermbaseEntities()
		{
			// Each call fetches the list from the server again. It needs a prior successful login.
			return TermbaseXmlProcessor.GetTermbaseEntities(_terminologyConnector.ServerGetTermbases(UserCookie));
		}

		/// <summary>
		/// Initializes a selected termbase.
		/// </summary>
		/// <param name="selectedTermbase">The termbase to initialize.</param>
		/// <returns><code>true</code> if the termbase was loaded successfully; otherwise <code>false</code>.</returns>
		private bool InitializeSelectedTermbase(TermbaseEntity selectedTermbase)
		{
			if (selectedTermbase == null)
			{
				// Returns false and leaves Id and Name unchanged.
				return false;
			}

			// The id of the termbase needs to be the physical name when dealing with server termbases because
			// the instance must be a connection to the server termbase. TM Editor just gets information about the Local copy of a termbase.
			Id = selectedTermbase.IsLocalTermbase ? selectedTermbase.Name : selectedTermbase.PhysicalName;
			Name = selectedTermbase.Name;
			Description = selectedTermbase.Description;
		    SearchEnabled = true;
			// Id must be assigned before this line because the cookie is built from it.
			Termbase.Cookie = MultiTermTermbase.BuildTermbaseCookie(Id, UserCookie, Privilege);
			Termbase.Connect();
			return Termbase.IsConnected;
		}
	}
}
