using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TerminologyProvider;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTerm.Core.Connectors;
using System.Xml;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class FileBasedMultiTermTerminologyProvider : AbstractMultiTermTerminologyProvider
    {
        public FileBasedMultiTermTerminologyProvider()
            : base(new Uri("sdltb.file://"))
        {
            // Local termbases are added one at a time by GetTermbase, never listed up front, so
            // the list starts empty.
            _termbases = new Lazy<List<Termbase>>(() => new List<Termbase>());

            _terminologyConnector = new LegacyInlineConnector();
            Name = "File Based Terminology Provider";
        }

        public override bool Connect(TerminologyProviderCredential credential)
        {
            try
            {
                // The lock and the IsConnected check make repeated or concurrent calls log in only
                // once.
                lock (this)
                {
                    if (IsConnected)
                    {
                        return true;
                    }

                    // A local login passes empty strings for the server, user and client details;
                    // every local user is then given AdminUser privilege.
                    _terminologyConnector.ServerLogIn("", "", false, "", "", "", false, out var cookie, out var userId);
                    ConnectedUserID = userId;
                    UserCookie = cookie;
                    IsConnected = true;
                    this.Privilege = UserPrivilege.AdminUser;
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("Local login error was encountered. Exception: {0}", e);
                throw new ConnectionException("general massive catastrophic system failure", this.Uri, e);
            }
        }

        internal override bool ConnectTermbase(ITermbase termbase, ref int userId)
        {
            try
            {
                // Local termbases are connected by their file path, which is stored as the Id, not
                // by name.
                var connected = _terminologyConnector.ServerConnect(UserCookie, termbase.TermbaseInfo.Id, out userId, out var newUserCoockie);
                ConnectedUserID = userId;
                return connected;
            }
            catch (Exception e)
            {
                throw new TermbaseConnectionException(termbase.TermbaseInfo.Name, Uri, e);
            }
        }

        public override ITermbase GetTermbase(string localTermbasePath)
        {
            // A termbase already opened for the same path is reused and reconnected instead of
            // being registered a second time.
            var theTerm = _termbases.Value.Find(t => t.TermbaseInfo.Id == localTermbasePath);
            if (theTerm != null)
            {
                if(!theTerm.IsConnected)
                    theTerm.Connect();

                return theTerm;
            }

            var cookie = GetTermbaseCookie(localTermbasePath);

            var termbaseInfo = new TermbaseInfo
            {
                Id = localTermbasePath,
                Name = _terminologyConnector.TermbaseName(cookie),
                Description = GetTermbaseDescription(localTermbasePath),
                IsLocal = true,
                SearchEnabled = true,
                Uri = new Uri(localTermbasePath)
            };

            theTerm = new Termbase(this, termbaseInfo, cookie);

            // The file is registered with the connector before the termbase is cached and
            // connected.
            _terminologyConnector.ServerAddTermbaseFromFile(UserCookie, null, null, localTermbasePath);
            _termbases.Value.Add(theTerm);

            return theTerm.Connect();
        }

        public override bool Disconnect()
        {
            if (IsConnected)
            {
                if (_termbases.IsValueCreated)
                {
                    // Each Disconnect call is expected to remove the termbase from the list
                    // through DisconnectTermbase; if it does not, this loop never ends.
                    while (_termbases.Value.Count > 0)
                    {
                        _termbases.Value[0].Disconnect();
                    }

                    _termbases.Value.Clear();
                }

                try
                {
                    // IsConnected stays true when the logout call returns false or throws.
                    IsConnected = !_terminologyConnector.ServerLogOut(UserCookie);
                }
                catch (Exception ex)    
                {
                    Logger.ErrorFormat("Error disconnecting from {0}. Exception: {1}", Uri, ex);
                }
            }

            return IsConnected;
        }

        internal override void DisconnectTermbase(ITermbase termbase)
        {
            base.DisconnectTermbase(termbase);
            // This removal is what lets the while loop in Disconnect end.
            _termbases.Value.Remove((Termbase)termbase);
        }

        private String GetTermbaseDescription(String localTermbasePath)
        {
            var result = "";

            String xml = _terminologyConnector.TermbaseDefinition(GetTermbaseCookie(localTermbasePath));
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(xml);
            XmlNode node = doc.SelectSingleNode("//TermbaseDescription");
            if (node != null)
            {
                result = node.InnerText;
            }

            return result;
        }

        private string GetTermbaseCookie(string localTermbasePath)
        {
            return Termbase.BuildTermbaseCookie(localTermbasePath, UserCookie, Privilege);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
