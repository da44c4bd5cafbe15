/*
 * Checks, starts or restarts a service; DataService restarts it after deactivation.
 */
namespace Garletor.Common.Licensing.NetworkLicenseServer.Utils
{
    internal interface IServiceManager
    {
        bool Exists { get; }
        bool ReStart();
        bool Start();
    }
}
