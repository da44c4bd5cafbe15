/*
 * Loads the certificate used to verify plugin packages from an embedded resource on the first
 * request and returns the same instance afterwards.
 */
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace Garletor.Desktop.Platform.PluginManagement
{
    internal class ValidatingCertificateProvider : IValidatingCertificateProvider
    {
        private const string CERT_RESOURCE_PATH = "Garletor.Desktop.Platform.Resources.Certificates.OpenXCert.cer";
        private X509Certificate2 _lazyCertificate;

        public X509Certificate2 GetCertificate()
        {
            if (_lazyCertificate == null)
            {
                LoadCertificate();
            }
            return _lazyCertificate;
        }

        private void LoadCertificate()
        {
            var currentAssembly = typeof(ValidatingCertificateProvider).Assembly;
            using (var stream = currentAssembly.GetManifestResourceStream(CERT_RESOURCE_PATH))
            {
                if (stream == null)
                {
                    // A missing resource throws StudioException, and the cache stays null, so the
                    // next GetCertificate call tries again.
                    throw new StudioException("Could not load resource stream!");
                }
                // The buffer is sized to the whole resource stream and filled with a single Read
                // call before the certificate is built from it.
                var bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                _lazyCertificate = new X509Certificate2(bytes);
            }
        }
    }
}
