/*
 * Translation memory reached over named URL connections instead of files; AddTMConnection adds
 * one, and the default is settable.
 */
namespace Garletor.PackageApi
{
    public interface IRemoteTM : ITM, IPackageObject
    {
        IRemoteConnection[] TMConnections
        {
            get;
        }

        IRemoteConnection DefaultConnection
        {
            get;
            set;
        }
        IRemoteConnection AddTMConnection(string Name, System.Uri connectionUrl);
    }
}
