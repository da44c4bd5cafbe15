/*
 * Checks user-entered server addresses and port numbers, reporting failures through localized
 * messages, and composes a server Uri from an address, a port and an SSL flag. Each validator
 * returns false with an error message on failure, and true with a null message otherwise. GetUri
 * keeps only the host and path from the address and always takes the scheme from the flag and the
 * port from the argument.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
    internal static class ServerConnectionHelpers
    {
        public const string SslScheme = "https";

        /// <summary>
        /// The address passes if UriBuilder can parse it; the parsed result is discarded and the
        /// ref value is left unchanged.
        /// </summary>
        public static bool ValidateServer(ref string server, out string errorMessage)
        {
            errorMessage = null;

            if (server.Length == 0)
            {
                errorMessage = StringResources.AddEditServerDialog_Messages_Error_NoServerAddressSpecified;
                return false;
            }

            try
            {
                var uri = new UriBuilder(server);
            }
            catch
            {
                errorMessage = StringResources.Messages_Error_InvalidServer;
                return false;
            }

            return true;
        }

        public static bool ValidatePortNumber(int port, out string errorMessage)
        {
            errorMessage = null;

            // Only 0 and values above 65535 are rejected here.
            if (port == 0 || port > 65535)
            {
                errorMessage = StringResources.Messages_Error_InvalidPort;
                return false;
            }

            return true;
        }

        public static bool ValidatePortNumber(string port, out int portNumber, out string errorMessage)
        {
            errorMessage = null;

            // Text that does not parse becomes 0, so "abc" falls into the same invalid-port error
            // as "0".
            if (!Int32.TryParse(port, out portNumber))
            {
                portNumber = 0;
            }

            if (portNumber == 0)
            {
                errorMessage = StringResources.Messages_Error_InvalidPort;
                return false;
            }

            return true;
        }

        public static String GetUriScheme(bool useSSL)
        {
            // Gives "https" when useSSL is true, otherwise "http".
            return Uri.UriSchemeHttp + (useSSL ? "s" : "");
        }

        public static Uri GetUri(string address, int port, bool useSSL)
        {
            var hostName = "";
            string path;
            try
            {
                // An address with a colon but no "://", such as "srv:8080", gets a scheme
                // prepended so that the part before the colon is read as the host rather than as a
                // scheme.
                if (!address.Contains(Uri.SchemeDelimiter) && address.Contains(":"))
                {
                    address = GetUriScheme(useSSL) + Uri.SchemeDelimiter + address;
                }

                var url = new UriBuilder(address);
                hostName = url.Host;
                path = url.Path.TrimStart('/');
            }
            catch
            {
                // no valid url provided, use default schema
                path = "";
            }

            // When parsing failed, the host stays empty, and an empty path yields a URI without a
            // trailing path segment.
            if (String.IsNullOrWhiteSpace(path))
            {
                return new Uri(String.Format("{0}://{1}:{2}", GetUriScheme(useSSL), hostName, port));
            }
            return new Uri(String.Format("{0}://{1}:{2}/{3}", GetUriScheme(useSSL), hostName, port, path));
        }
    }
}
