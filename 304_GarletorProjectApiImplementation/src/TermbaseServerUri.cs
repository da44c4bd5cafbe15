/*
 * Converts between a server connection profile and a Uri, and back. Termbase exchange servers keep
 * their stored address as the Uri, while other servers get a tcp scheme around the bare server
 * name. Parsing maps the scheme back to a server string and a server type.
 */
using System;

namespace Garletor.ProjectApi.Implementation
{
    internal static class TermbaseServerUri
    {
        public static Uri CreateTermbaseServerUri(IServerConnectionProfile serverConnectionProfile)
        {
            if (serverConnectionProfile.Type == ServerType.TermbaseExchangeServer)
                return new Uri(serverConnectionProfile.Server);
            return new Uri(string.Format("tcp://{0}", serverConnectionProfile.Server)); 
        }

        public static void ParseTermbaseServerUri(Uri uri, out string server, out ServerType termbaseServerType)
        {
            string scheme = uri.Scheme;
            switch (scheme)
            {
                case "tcp":
                    // Only the host is kept; port, path and user info are dropped, since these
                    // servers store a bare host name.
                    server = uri.Host;
                    termbaseServerType = ServerType.LegacyTermbaseServer;
                    break;
                case "http":
                case "https":
                    // The full absolute URI, including any path, is kept as the server string.
                    server = uri.AbsoluteUri;
                    termbaseServerType = ServerType.TermbaseExchangeServer;
                    break;
                default:
                    // Any scheme other than tcp, http or https is rejected.
                    throw new ArgumentException(string.Format("Invalid termbase server uri: {0}.", uri.ToString()));
            }
        }

    }
}
