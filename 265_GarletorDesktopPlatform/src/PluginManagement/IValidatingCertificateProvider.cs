/*
 * Internal source of an X509Certificate2 used for validation.
 */
using System.Security.Cryptography.X509Certificates;

namespace Garletor.Desktop.Platform.PluginManagement
{
	internal interface IValidatingCertificateProvider
	{
		X509Certificate2 GetCertificate();
	}
}
