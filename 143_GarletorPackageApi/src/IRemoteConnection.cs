/*
 * Named URL for reaching a remote TM or termbase; IsDefault and Guid are read-only.
 */
namespace Garletor.PackageApi
{
    using System;

    public interface IRemoteConnection
    {
        string Name
        {
            get;
            set;
        }

        Uri Url
        {
            get;
            set;
        }

        bool IsDefault
        {
            get;
        }

        Guid Guid
        {
            get;
        }
    }
}
