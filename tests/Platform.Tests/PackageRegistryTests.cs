/*
 * Tests plug-in package installation by building signed, tampered and unsigned packages in a
 * temporary root and passing each one to a new PackageRegistry. WritePackage zips a manifest and
 * an assembly in ordinal name order. When asked, it adds an RSA signature over those entries, made
 * with the test certificate's key. Install reads the package back with the packer and installs it.
 * LoaderOutput gives a fixed answer to any question, records the questions and throws on any
 * error, so a test sees both whether the user was asked and whether an error was shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Versioning;
using MideLix.Packaging;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// Installing a plug-in package checks its signature against the product's certificate:
    /// a good signature installs, a broken one is refused without asking, and an unsigned
    /// package is installed only when the user agrees.
    /// </summary>
    public class PackageRegistryTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own root, which Dispose
        /// removes again.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "PackageRegistryTests-" + Guid.NewGuid().ToString("N"));
        private readonly X509Certificate2 _certificate;
        private readonly RSA _key;

        public PackageRegistryTests()
        {
            // A publisher certificate with its key, made once with openssl (password "test").
            _certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "publisher.pfx"), "test", X509KeyStorageFlags.Exportable);
            // This key signs the packages, and CertificateProvider hands the same certificate to
            // the registry for checking.
            _key = _certificate.GetRSAPrivateKey();
        }

        public void Dispose()
        {
            if (Directory.Exists(_root))
            {
                Directory.Delete(_root, true);
            }
        }

        [Fact]
        public void SignedPackageIsUnpackedBesideItsFolder()
        {
            var package = WritePackage(sign: true, tamper: false);
            // No is the answer that stops an unsigned install, so a pass shows that no question
            // was needed.
            var output = new LoaderOutput(Buttons.No);

            Assert.True(Install(package, output));

            Assert.Empty(output.Questions);
            // The package is unpacked under Foo, next to the 2.0 folder, in a tree of package name
            // and then version.
            Assert.Equal("plugin code", File.ReadAllText(Path.Combine(_root, "Foo", "Unpacked", "Foo", "2.0", "Foo.dll")));
        }

        [Fact]
        public void PackageWhoseContentNoLongerMatchesItsSignatureIsRefusedWithoutAsking()
        {
            var package = WritePackage(sign: true, tamper: true);
            // Yes would allow an install if a question were asked, so the refusal must come from
            // the signature check alone.
            var output = new LoaderOutput(Buttons.Yes);

            Assert.False(Install(package, output));

            Assert.Empty(output.Questions);
            Assert.False(Directory.Exists(Path.Combine(_root, "Foo", "Unpacked")));
        }

        [Theory]
        [InlineData(Buttons.Yes, true)]
        [InlineData(Buttons.No, false)]
        public void UnsignedPackageIsInstalledOnlyWhenTheUserAgrees(Buttons answer, bool installed)
        {
            var package = WritePackage(sign: false, tamper: false);
            var output = new LoaderOutput(answer);

            Assert.Equal(installed, Install(package, output));

            Assert.Single(output.Questions);
            Assert.Equal(installed, File.Exists(Path.Combine(_root, "Foo", "Unpacked", "Foo", "2.0", "Foo.dll")));
        }

        private bool Install(string package, LoaderOutput output)
        {
            // Each call builds a fresh registry with in-memory user settings and the test
            // certificate as the validating certificate.
            var registry = new PackageRegistry(new DirectoryWrapper(), new PathWrapper(), new InMemoryUserSettings(),
                new CertificateProvider(_certificate), new StudioVersionService());
            var packer = DrarovexPackaging.Packer();
            var manifest = packer.ReadPackage(package);
            return registry.InstallPackage(manifest, packer, output);
        }

        /// <summary>
        /// A package laid out as the product installs them: &lt;root&gt;/Foo/2.0/Foo.tradospkg.
        /// </summary>
        private string WritePackage(bool sign, bool tamper)
        {
            var folder = Path.Combine(_root, "Foo", "2.0");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, "Foo.tradospkg");
            // Ordinal ordering fixes the order in which entries are both signed and written:
            // Foo.dll, then manifest.xml.
            var entries = new SortedDictionary<string, byte[]>(StringComparer.Ordinal)
            {
                ["manifest.xml"] = Encoding.UTF8.GetBytes("<Package Name=\"Foo\" Version=\"2.0\" Author=\"Test\" EntryAssembly=\"Foo.dll\" />"),
                ["Foo.dll"] = Encoding.UTF8.GetBytes("plugin code")
            };

            byte[] signature = null;
            if (sign)
            {
                // The signed data is each entry's UTF-8 name followed by its content, entry after
                // entry. For these two entries that is Foo.dll, plugin code, manifest.xml and then
                // the manifest text.
                var signed = entries.SelectMany(e => Encoding.UTF8.GetBytes(e.Key).Concat(e.Value)).ToArray();
                // The signature uses SHA-256 with PKCS#1 v1.5 padding.
                signature = _key.SignData(signed, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }

            if (tamper)
            {
                // Changing the content after signing means the stored signature no longer matches.
                entries["Foo.dll"] = Encoding.UTF8.GetBytes("changed code");
            }

            using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (var entry in entries)
                {
                    Write(archive, entry.Key, entry.Value);
                }

                if (signature != null)
                {
                    // The signature goes into its own entry after the signed ones, and unsigned
                    // packages have no such entry.
                    Write(archive, "signature.bin", signature);
                }
            }

            return path;
        }

        private static void Write(ZipArchive archive, string name, byte[] content)
        {
            using (var stream = archive.CreateEntry(name).Open())
            {
                stream.Write(content, 0, content.Length);
            }
        }

        private class CertificateProvider : IValidatingCertificateProvider
        {
            private readonly X509Certificate2 _certificate;

            public CertificateProvider(X509Certificate2 certificate)
            {
                _certificate = certificate;
            }

            public X509Certificate2 GetCertificate() => _certificate;
        }

        private class LoaderOutput : IPluginLoaderOutput
        {
            private readonly Buttons _answer;

            public LoaderOutput(Buttons answer)
            {
                _answer = answer;
            }

            public List<string> Questions { get; } = new List<string>();

            public Buttons SplashScreenAskYesNoQuestion(string question, string caption)
            {
                Questions.Add(question);
                return _answer;
            }

            /// <summary>
            /// Any error dialog fails the test, so every installation path tested here must finish
            /// without one.
            /// </summary>
            public void SplashScreenShowError(string text, Exception ex) => throw new Xunit.Sdk.XunitException(text);

            public void SplashScreenShowError(string text, string caption = null) => throw new Xunit.Sdk.XunitException(text);

            public void SplashScreenShowInvalidGarletorAssemblyDialog(string thirdPartyPlugin, List<InvalidGarletorAssemblyReference> invalidReferences)
            {
            }
        }
    }
}
