/*
 * Checks what the identity cache writes to and reads from its encrypted store across sessions.
 * Each NewSession builds a fresh cache and repository over the real file system, so anything seen
 * has come through the file. The constructor isolates user data and deletes the store, so each
 * test starts without one. One test covers remembered, unremembered and removed servers; the other
 * covers an unreadable file.
 */
using System;
using System.IO;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Security;
using Garletor.Versioning;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The identity cache over the credential repository: the servers and the credentials the user
    /// chose to remember are kept, encrypted, in the user's application data for the next session.
    /// </summary>
    public class IdentityCacheTests
    {
        private readonly string _store;

        public IdentityCacheTests()
        {
            TestContainer.IsolateUserData();
            // The store the repository writes under the company application data folder; the test
            // reads it directly to check that it holds no plain user name.
            _store = Path.Combine(VersionedPaths.CompanyAppDataPath, "Platform", "Identity", "TelvoDex.exe", "Servers.bin");
            File.Delete(_store);
        }

        [Fact]
        public void Remembered_credentials_are_read_back_in_the_next_session()
        {
            var cache = NewSession();
            cache.SetCredentials("http://kept.example:8080", new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser), true);
            cache.SetCredentials("http://forgotten.example/", new UserCredentials("bob", "pw", UserManagerTokenType.CustomUser), false);
            cache.SetCredentials("http://removed.example/", new UserCredentials("eve", "pw", UserManagerTokenType.CustomUser), true);
            // The server is removed without the trailing slash it was added with; the later
            // KeyNotFoundException for the slashed form shows both forms name the same server.
            cache.RemoveIdentity("http://removed.example");

            Assert.DoesNotContain("ann", File.ReadAllText(_store));
            var next = NewSession();
            // Addresses come back with a trailing slash, and the server whose credentials were not
            // remembered is still listed; the sorted set makes the order irrelevant.
            Assert.Equal(new[] { "http://forgotten.example/", "http://kept.example:8080/" }, new System.Collections.Generic.SortedSet<string>(next.IdentityKeys));
            Assert.Equal("pw", next.GetUserCredentials(new Uri("http://kept.example:8080/")).Password);
            Assert.True(next.AreUserCredentialsPersisted(new Uri("http://kept.example:8080")));
            // Only the server entry was kept for it, so its credentials are null and its status is
            // Unavailable.
            Assert.Null(next.GetUserCredentials("http://forgotten.example/"));
            Assert.Equal(CredentialState.Unavailable, next.GetConnectionInfo("http://forgotten.example/").AuthenticationStatus);

            // Removing credentials in one session is written out, so a session opened afterwards
            // finds none.
            next.RemoveUserCredentials("http://kept.example:8080/");
            Assert.Null(NewSession().GetUserCredentials("http://kept.example:8080/"));
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => next.GetConnectionInfo("http://removed.example/"));
        }

        [Fact]
        public void An_unreadable_store_starts_empty_and_is_replaced()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_store));
            // Plain text takes the place of the encrypted content.
            File.WriteAllText(_store, "not encrypted");

            var cache = NewSession();
            // The unreadable file yields no identities rather than an exception.
            Assert.Empty(cache.IdentityKeys);
            cache.SetCredentials("http://new.example/", new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser), true);
            Assert.Equal("ann", NewSession().GetUserCredentials("http://new.example/").UserName);
        }

        private static IdentityInfoCache NewSession()
        {
            // Every session gets the same repository wiring, with a logger that discards its
            // output.
            return new IdentityInfoCache(new UserCredentialRepository(new FileWrapper(), new DirectoryWrapper(),
                CredentialsEncryption.Provider, NullLogger<UserCredentialRepository>.Instance));
        }
    }
}
