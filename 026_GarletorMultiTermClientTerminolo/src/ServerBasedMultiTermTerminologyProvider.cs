/*
 * Connects to a termbase server over WCF with a user's credential and lists the termbases it
 * offers. Connect closes any earlier session and builds a fresh connector. It logs in with the
 * user name, client id, machine and executable name, then records the cookie, user id and
 * privilege and marks the provider connected. The termbase list loads lazily on first use through
 * that connector and cookie. Disconnect disconnects any loaded termbases before logging out, and
 * both methods guard IsConnected with a lock on the provider.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Client.TerminologyProvider;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.XmlProcessor;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class ServerBasedMultiTermTerminologyProvider : AbstractMultiTermTerminologyProvider, IServerBasedTerminologyProvider
    {
        public ServerBasedMultiTermTerminologyProvider(Uri terminologyProviderUri, TerminologyProviderCredential credentials) : base(terminologyProviderUri, credentials)
        {
        }

        public override bool Connect(TerminologyProviderCredential credential)
        {
            // A credential without an inner login credential is rejected before any network work.
            if (credential.Credential == null)
            {
                throw new InvalidCredentialsException(PluginResources.Error_InvalidLoginDetails, Uri);
            }
            // Checked once without the lock as a fast path and again inside it, so concurrent
            // calls with the same credential log in only once.
            if (IsConnected && credential.Equals(TerminologyCredential))
            {
                return true;
            }

            string cookie = null;
            int userId = 0;
            int savedPrivs;
            ProcessModule process;
            lock (this)
            {
                if (IsConnected && credential.Equals(TerminologyCredential))
                {
                    return true;
                }

                // Any previous session is closed, and its connector and termbase list are dropped
                // before the new login.
                Disconnect();
                _terminologyConnector = null;
                _termbases = null;
                IsConnected = false;

                cookie = null;
                userId = 0;
                savedPrivs = 0;
                process = Process.GetCurrentProcess().MainModule;
                // Falls back to "Undetermined" when the process has no main module; the name is
                // sent to the server with the login.
                string executableName = process != null ? process.FileName : "Undetermined";

                // Kerberos sign-in carries no typed user name, so the current Windows user name is
                // used instead.
                var username = credential.Credential.UserType == Garletor.Enterprise2.Platform.Client.IdentityModel.UserManagerTokenType.KerberosToken ? Utils.GetCurrentWindowsUserName() : credential.Credential.UserName;

                ServerConnector connector = null;

                try
                {
                    try
                    {
                        connector = new ServerConnector(UnqualifiedUri.ToString(), credential.Credential);

                        //While we have username in the web response and the username can be passed as an argument here, it cannot be passed in case of automatic/declarative sign in so we need it from some other place... 
                        savedPrivs = connector.ServerLogIn(UnqualifiedUri.ToString(), username, false, Utils.GetClientUniqueId(username),
                                                           Environment.MachineName, executableName, 
                                                           credential.Credential.UserType == Garletor.Enterprise2.Platform.Client.IdentityModel.UserManagerTokenType.KerberosToken,
                                                           out cookie, out userId);
                    }
                    catch (SecurityAccessDeniedException e)
                    {
                        Logger.ErrorFormat("Server login error was encountered connecting to {0} as {1}. Exception: {2}", Uri, username, e);
                        throw new InvalidCredentialsException(PluginResources.Error_InvalidLoginDetails, Uri, TerminologyCredential, e);
                    }
                    catch (TimeoutException e)
                    {
                        Logger.ErrorFormat("Server login error was encountered connecting to {0} as {1}. Exception: {2}", Uri, username, e);
                        throw new ConnectionException(PluginResources.Error_Timeout, Uri, e);
                    }
                    catch (ProtocolException e)
                    {
                        Logger.ErrorFormat("Server login error was encountered connecting to {0} as {1}. Exception: {2}", Uri, username, e);
                        throw new ConnectionException(PluginResources.Error_ServerConnectionError, Uri, e);
                    }
                    catch (FaultException e)
                    {
                        Logger.ErrorFormat("Server error was encountered connecting to {0} as {1}. Exception: {2}", Uri, username, e);
                        // A fault coded ActionNotSupported is logged but not rethrown. Connect
                        // then goes on to mark the provider connected with the cookie, user id and
                        // privilege values as they stand.
                        if (e.Code.Name != "ActionNotSupported")
                        {
                            throw new ConnectionException(PluginResources.Error_ServerConnectionError, Uri, e);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any other login failure is reported as invalid login details.
                        Logger.ErrorFormat("Server error was encountered connecting to {0} as {1}. Exception: {2}", Uri, username, e);
                        throw new ConnectionException(PluginResources.Error_InvalidLoginDetails, Uri, e);
                    }
                }
                finally
                {
                    // These run even when login throws, so the connector, lazy termbase list and
                    // credential always belong to the latest attempt.
                    _terminologyConnector = connector;
                    // PublicationOnly lets several threads run LoadTermbases at once on first
                    // access, and the first list to finish is the one kept.
                    _termbases = new Lazy<List<Termbase>>(LoadTermbases, LazyThreadSafetyMode.PublicationOnly);
                    TerminologyCredential = credential;
                } 

                UserCookie = cookie;
                ConnectedUserID = userId;
                // The integer returned by the server login is converted directly into the
                // privilege enum, which also feeds each termbase cookie.
                Privilege = (UserPrivilege)Enum.ToObject(typeof(UserPrivilege), savedPrivs);
                IsConnected = true;
                return true;
            }
        }

        private List<Termbase> LoadTermbases()
        {
            List<Termbase> termbases = new List<Termbase>();

            // If the provider is disconnected before the list is first read, the list stays empty.
            if (IsConnected)
            {
                List<TermbaseEntity> termbaseGroups = TermbaseXmlProcessor.GetTermbaseEntities(_terminologyConnector.ServerGetTermbases(UserCookie));

                foreach (TermbaseEntity termbaseInfo in termbaseGroups)
                {
                    var info = new TermbaseInfo
                    {
                        Id = termbaseInfo.IsLocalTermbase ? termbaseInfo.Name : termbaseInfo.PhysicalName,
                        Name = termbaseInfo.Name,
                        Description = termbaseInfo.Description,
                        IsLocal = termbaseInfo.IsLocalTermbase,
                        SearchEnabled = true,
                        Uri = UnqualifiedUri
                    };
                    // Each termbase cookie combines its identifier with the session cookie and
                    // privilege, so it belongs to this login.
                    termbases.Add(new Termbase(this, info, Termbase.BuildTermbaseCookie(info.Id, UserCookie, Privilege)));
                }
           }

            return termbases;
        }

        internal override bool ConnectTermbase(ITermbase termbase, ref int userId)
        {
            try
            {
                // Connects by the termbase's display name rather than by its Id.
                return _terminologyConnector.ServerConnect(UserCookie, termbase.TermbaseInfo.Name, out userId, out var newUserCoockie);
            }
            catch (Exception e)
            {
                throw new TermbaseConnectionException(termbase.TermbaseInfo.Name, Uri, e);
            }
        }

        
        public override bool Disconnect()
        {
            lock (this)
            {
                // Returns early when not connected, which also leaves the termbase list untouched
                // before the first Connect has created it.
                if (!IsConnected)
                    return false;

                IsConnected = false;
            }

            try
            {
                // Only an already loaded list is walked, so disconnecting never triggers a server
                // listing.
                if (_termbases.IsValueCreated)
                {
                    foreach (Termbase tb in _termbases.Value)
                    {
                        tb.Disconnect();
                    }

                    _termbases.Value.Clear();
                }

                _terminologyConnector.ServerLogOut(UserCookie);
            }
            catch (Exception ex)
            {
                // Errors while disconnecting termbases or logging out are logged and not rethrown,
                // so the session fields below are still cleared.
                Logger.ErrorFormat("Error disconnecting from {0}. Exception: {1}", Uri, ex);
            }

            _terminologyConnector = null;
            UserCookie = null;
            ConnectedUserID = 0;
            // Returns the flag this call set to false, unless another caller has connected since.
            return IsConnected;
        }

        public ITermbaseInfo[] GetTermbases()
        {
            throw new NotSupportedException();
        }
    }
}
