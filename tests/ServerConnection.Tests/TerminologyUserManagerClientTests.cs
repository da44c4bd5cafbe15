/*
 * Checks a SOAP token refresh against a local fake server. Credentials that ran out a minute ago
 * go to UserManagerClient.RefreshToken, which posts the old token and the user name. It then
 * writes the token and expiry from the answer back into the same credentials object.
 */
using System;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The terminology server's user manager client: a SOAP service at the server's address.
    /// </summary>
    public class TerminologyUserManagerClientTests
    {
        [Fact]
        public void A_refreshed_token_is_kept_in_the_credentials()
        {
            const string answer = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                + "<RefreshTokenResponse xmlns=\"http://garletor.com/platform/2010\"><RefreshTokenResult xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">"
                + "<ExpirationDate>2031-05-01T10:00:00Z</ExpirationDate><Token>t1</Token>"
                + "</RefreshTokenResult></RefreshTokenResponse></s:Body></s:Envelope>";
            using (var server = new FakeServer(r => (200, answer), "text/xml; charset=utf-8"))
            {
                // The credentials expired a minute ago, so HasExpired can only turn false through
                // the expiry read from the answer; the password is null.
                var credentials = new UserCredentials("ann", null, UserManagerTokenType.RefreshToken) { AuthToken = "t0", ExpirationDate = DateTime.UtcNow.AddMinutes(-1) };

                using (var client = new UserManagerClient(server.Url))
                {
                    client.RefreshToken(credentials);
                }

                Assert.Equal("t1", credentials.AuthToken);
                // The value is converted to UTC so the comparison holds whatever DateTime kind the
                // parsed expiry carries.
                Assert.Equal(new DateTime(2031, 5, 1, 10, 0, 0, DateTimeKind.Utc), credentials.ExpirationDate.ToUniversalTime());
                Assert.False(credentials.HasExpired);
                var call = Assert.Single(server.Requests);
                // The request renders as method and path: a single POST to the service path, with
                // a SOAPAction header naming the operation and a body holding the old token and
                // user name.
                Assert.Equal("POST /UserManagerService", call.ToString());
                Assert.Equal("\"http://garletor.com/platform/2010/UserManager/RefreshToken\"", call.Headers["SOAPAction"]);
                Assert.Contains("<token>t0</token>", call.Body);
                Assert.Contains("<userName>ann</userName>", call.Body);
            }
        }
    }
}
