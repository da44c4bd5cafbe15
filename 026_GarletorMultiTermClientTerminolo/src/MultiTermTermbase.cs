using System;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// The termbase a MultiTerm provider works on: the cookie that addresses it in the provider's session, its
    /// catalogs (import, export and input model definitions) and whether the provider is connected to it.
    /// </summary>
    internal class MultiTermTermbase
    {
        private const string ExpiredErrorCode = "0x80040264";

        private readonly AbstractMultiTermTerminologyProvider _provider;

        public MultiTermTermbase(AbstractMultiTermTerminologyProvider provider)
        {
            _provider = provider;
            Catalog = new Catalogs(provider);
        }

        /// <summary>
        /// Addresses the termbase in every call to the provider's connector; set before <see cref="Connect"/>.
        /// </summary>
        public string Cookie { get; set; }

        public Catalogs Catalog { get; }

        public bool IsConnected { get; private set; }

        /// <summary>
        /// True once the engine refused to connect the termbase because it has expired (its error 0x80040264).
        /// </summary>
        public bool Expired { get; private set; }

        /// <summary>
        /// Connects the provider's session to the termbase; the connector's errors reach the caller.
        /// </summary>
        public MultiTermTermbase Connect()
        {
            int userId = 0;
            try
            {
                IsConnected = _provider.ConnectTermbase(ref userId);
            }
            catch (Exception e) when (e.ToString().Contains(ExpiredErrorCode))
            {
                Expired = true;
                throw;
            }
            return this;
        }

        /// <summary>
        /// Drops the provider's connection to the termbase.
        /// </summary>
        public void Disconnect()
        {
            if (IsConnected)
            {
                _provider.DisconnectTermbase(this);
                IsConnected = false;
            }
        }

        /// <summary>
        /// The cookie of the termbase with this id (its file path, or its physical name on a server) in the session of
        /// the given user cookie and privilege.
        /// </summary>
        public static string BuildTermbaseCookie(string termbaseId, string userCookie, UserPrivilege privilege)
        {
            return TermbaseCookieGeneration.GetTermbaseCookie(termbaseId, userCookie, (ServerPrivilege)(int)privilege);
        }
    }
}
