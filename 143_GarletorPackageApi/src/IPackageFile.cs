/*
 * One file in a package: its role, MIME type, path and name, size and checksum, and authoring
 * dates. Checksum and Size are read-only. The content is read through GetFileStream or written to
 * disk with SaveAs.
 */
namespace Garletor.PackageApi
{
    using System;
    using System.IO;

    public interface IPackageFile : IPackageObject
    {
        FileRole Role
        {
            get;
            set;
        }

        string MimeType
        {
            get;
            set;
        }

        string Path
        {
            get;
            set;
        }

        string FileName
        {
            get;
            set;
        }

        long Checksum
        {
            get;
        }

        long Size
        {
            get;
        }

        string Type
        {
            get;
            set;
        }

        DateTime LastModifiedAt
        {
            get;
            set;
        }

        string CreatedBy
        {
            get;
            set;
        }

        DateTime CreatedAt
        {
            get;
            set;
        }

        string VersionNumber
        {
            get;
            set;
        }

        Stream GetFileStream();

        void SaveAs(string absolutePath);
    }
}
