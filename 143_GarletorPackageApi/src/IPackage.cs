/*
 * Root object of a package. It holds header data such as Guid, creator, creation tool, expiry date
 * and package type, plus its files and organizations. A package comes from
 * IApplication.CreatePackage or OpenPackage.
 */
namespace Garletor.PackageApi
{
    using System;

    public interface IPackage
    {
        Guid Guid
        {
            get;
            set;
        }

        DateTime CreationDate
        {
            get;
        }

        string PackageVersion
        {
            get;
        }

        string CreatedBy
        {
            get;
            set;
        }

        string CreationTool
        {
            get;
            set;
        }

        string CreationToolVersion
        {
            get;
            set;
        }

        string InstanceName
        {
            get;
            set;
        }

        DateTime ExpiryDate
        {
            get;
            set;
        }

        string Comment
        {
            get;
            set;
        }

        IPackageFile[] Files
        {
            get;
        }

        PackageType PackageType
        {
            get;
            set;
        }

        IOrganization[] Organizations
        {
            get;
        }

        /// <summary>
        /// Save and Load take a package file name; ExtractPackage takes a destination folder.
        /// </summary>
        void Save(string packageFilename);

        void Load(string filename);

        void Close();

        /// <summary>
        /// Adds a file at package level under the given FileRole.
        /// </summary>
        IPackageFile AddFile(string filename, string path, FileRole fileRole);

        IOrganization AddOrganization(string name);

        void ExtractPackage(string DestinationFolder);
    }
}
