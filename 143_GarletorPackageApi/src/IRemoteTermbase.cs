/*
 * Termbase reached over named URL connections instead of package files, with a default connection
 * that can be set.
 */
namespace Garletor.PackageApi
{
    public interface IRemoteTermbase : ITermbase, IPackageObject
    {
        IRemoteConnection[] TermbaseConnections
        {
            get;
        }

        IRemoteConnection DefaultConnection
        {
            get;
            set;
        }
        IRemoteConnection AddTermbaseConnection(string Name, System.Uri connectionUrl);
    }
}
