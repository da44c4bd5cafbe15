/*
 * Opens a termbase stored as a local file through an inline connector that needs no server
 * account. Initialize logs in with empty credentials under a lock and records the returned cookie
 * and user id with admin privilege. It then registers the file, reads the termbase's name and
 * description, and connects it. Uninitialize disconnects the termbase and logs out. Termbase
 * cookies are built from the file path, the login cookie and the privilege, so they are only
 * meaningful after login.
 */
using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TerminologyProvider;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTerm.Core.Connectors;
using Garletor.MultiTerm.Core.Settings;
using System.Xml;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class FileBasedMultiTermTerminologyProvider : AbstractMultiTermTerminologyProvider
    {
        public FileBasedMultiTermTerminologyProvider(Uri terminologyProviderUri)
            : base(terminologyProviderUri)
        {
            _terminologyConnector = new LegacyInlineConnector();
            // Placeholder name; InitializeTermbase replaces it with the name the connector reports
            // for the termbase.
            Name = "File Based Terminology Provider";
            // The termbase file's path, which the engine knows the termbase by.
            Id = TermbaseSettings.GetProviderUnqualifiedUri(terminologyProviderUri).LocalPath;
        }

        /// <summary>
        /// True for the addresses of termbase files.
        /// </summary>
        public new static bool SupportsUri(Uri terminologyProviderUri)
        {
            return string.Equals(terminologyProviderUri.Scheme, MultiTermTerminologyProviderFactory.FileBasedMultiTermTermbaseUriScheme, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Initialize(TerminologyProviderCredential credential)
        {
            try
            {
                lock (this)
                {
                    // Checked inside the lock so that a second caller returns without logging in
                    // again.
                    if (IsInitialized)
                    {
                        return true;
                    }

                    _terminologyConnector.ServerLogIn("", "", false, "", "", "", false, out var cookie, out var userId);
                    ConnectedUserId = userId;
                    UserCookie = cookie;
                    // Set before InitializeTermbase runs, since the termbase cookie is built from
                    // this privilege and the login cookie.
                    this.Privilege = UserPrivilege.AdminUser;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("Local login error was encountered. Exception: {0}", e);
                // Any login failure is logged and surfaced as a ConnectionException carrying the
                // provider address.
                throw new ConnectionException("general massive catastrophic system failure", this.Uri, e);
            }

            // Runs outside the lock; the provider counts as initialized only when the termbase
            // reports itself connected.
            IsInitialized = InitializeTermbase(Id);
            return IsInitialized;
        }

        internal override bool ConnectTermbase(ref int userId)
        {
            try
            {
                // Connects by the file path held in Id, and records the returned user id both in
                // the out parameter and in ConnectedUserId.
                var connected = _terminologyConnector.ServerConnect(UserCookie, Id, out userId, out var newUserCoockie);
                ConnectedUserId = userId;
                return connected;
            }
            catch (Exception e)
            {
                throw new TermbaseConnectionException(Name, Uri, e);
            }
        }

        private bool InitializeTermbase(string localTermbasePath)
        {
            // Built before the file is registered, because the cookie depends only on the path,
            // the login cookie and the privilege.
            var cookie = GetTermbaseCookie(localTermbasePath);

            // The file is registered with the connector before the termbase is named and
            // connected.
            _terminologyConnector.ServerAddTermbaseFromFile(UserCookie, null, null, localTermbasePath);

            Name = _terminologyConnector.TermbaseName(cookie);
            Description = GetTermbaseDescription(localTermbasePath);
            SearchEnabled = true;
            Termbase.Cookie = cookie;

            return Termbase.Connect().IsConnected;
        }

        public override bool Uninitialize()
        {
            if (IsInitialized)
            {
                Termbase.Disconnect();

                try
                {
                    // IsInitialized stays true when the logout call returns false or throws.
                    IsInitialized = !_terminologyConnector.ServerLogOut(UserCookie);
                }
                catch (Exception ex)    
                {
                    Logger.ErrorFormat("Error disconnecting from {0}. Exception: {1}", Uri, ex);
                }
            }

            // Returns false once logout succeeds, and also when nothing was initialized.
            return IsInitialized;
        }

        private String GetTermbaseDescription(String localTermbasePath)
        {
            var result = "";

            String xml = _terminologyConnector.TermbaseDefinition(GetTermbaseCookie(localTermbasePath));
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(xml);
            // The first TermbaseDescription element anywhere in the definition XML supplies the
            // text; without one, the description stays empty.
            XmlNode node = doc.SelectSingleNode("//TermbaseDescription");
            if (node != null)
            {
                result = node.InnerText;
            }

            return result;
        }

        private string GetTermbaseCookie(string localTermbasePath)
        {
            return MultiTermTermbase.BuildTermbaseCookie(localTermbasePath, UserCookie, Privilege);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
