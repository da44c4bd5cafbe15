/*
 * Checks that terminology credentials survive a restart. Each test points the user data folder at
 * a fresh temporary directory and calls Service to build a new container, which stands for a
 * program start. Credentials are written through one instance and read through another. Only
 * credentials marked to be kept come back, the file does not hold the user name in plain text, and
 * a file of unreadable bytes is treated as an empty store and then overwritten.
 */
using System;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudio.Terminology;
using Garletor.Versioning;
using Xunit;

namespace ProjectServer.Tests
{
    /// <summary>
    /// The terminology provider service the translation environment's terminology module registers: the
    /// credentials termbase servers are signed in to with, kept encrypted in the user's data folder.
    /// </summary>
    public class TerminologyProviderServiceTests
    {
        /// <summary>
        /// Two addresses: one is stored with the keep flag true, the other with false.
        /// </summary>
        private static readonly Uri Kept = new Uri("http://kept.example/");
        private static readonly Uri Forgotten = new Uri("http://forgotten.example/");

        [Fact]
        public void Kept_credentials_are_read_again_at_the_next_start()
        {
            IsolateUserData();
            var store = Service().TerminologyCredentialStore;
            store.AddCredential(Kept, new TerminologyProviderCredential(new TerminologyUserCredentials("ann", "pw", TerminologyUserManagerTokenType.Basic), true));
            // With the keep flag false, the credential lives for this session only, which the null
            // read after the restart confirms.
            store.AddOrUpdateCredential(Forgotten, new TerminologyProviderCredential(new TerminologyUserCredentials("bob", "pw", TerminologyUserManagerTokenType.Basic), false));

            var nextStart = Service().TerminologyCredentialStore;

            var credential = nextStart.GetCredential(Kept);
            Assert.Equal("ann", credential.Credential.UserName);
            Assert.Equal("pw", credential.Credential.Password);
            Assert.Equal(TerminologyUserManagerTokenType.Basic, credential.Credential.UserType);
            Assert.Null(nextStart.GetCredential(Forgotten));
            // The file is encrypted.
            Assert.DoesNotContain("ann", File.ReadAllText(StorePath()));
        }

        [Fact]
        public void A_store_that_cannot_be_read_starts_empty_and_is_written_anew()
        {
            IsolateUserData();
            Directory.CreateDirectory(VersionedPaths.UserAppDataPath);
            // The store file is written before any service exists, so the first Service call meets
            // content it did not write.
            File.WriteAllBytes(StorePath(), new byte[] { 1, 2, 3 });

            var store = Service().TerminologyCredentialStore;
            Assert.Null(store.GetCredential(Kept));
            store.AddCredential(Kept, new TerminologyProviderCredential(new TerminologyUserCredentials("ann", "pw", TerminologyUserManagerTokenType.Basic), true));

            // A fresh service reads the rewritten file, which shows the unreadable content was
            // replaced rather than kept.
            Assert.Equal("ann", Service().TerminologyCredentialStore.GetCredential(Kept).Credential.UserName);
        }

        /// <summary>
        /// The store's file under the user's versioned application data folder; both tests read or
        /// write it directly.
        /// </summary>
        private static string StorePath() => Path.Combine(VersionedPaths.UserAppDataPath, "TerminologyProviderCredentialStore.bin");

        private static ITerminologyProviderService Service()
        {
            // Each call builds a new container, so no in-memory state carries over and every read
            // comes from the file.
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TranslationStudioTerminologyModule().Initialize(container);
            return container.GetInstance<ITerminologyProviderService>();
        }

        private static void IsolateUserData()
        {
            // A new GUID in the folder name keeps each test's data apart from earlier runs.
            string folder = Path.Combine(Path.GetTempPath(), "ProjectServer.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The tests rely on the user data path following XDG_CONFIG_HOME. The variable is
            // process-wide, so it stays set for later tests in the same process.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }
    }
}
