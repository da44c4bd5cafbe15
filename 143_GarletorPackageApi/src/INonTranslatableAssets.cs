/*
 * Lists of supporting assets that are not translated, shared by organizations and projects:
 * reference files, reports, translation memories, termbases and resource files. Most Add methods
 * come in pairs that take either a file name or an existing IPackageFile.
 */
namespace Garletor.PackageApi
{
    public interface INonTranslatableAssets
    {
        IReferenceFile[] ReferenceFiles
        {
            get;
        }

        IReport[] Reports
        {
            get;
        }

        ITM[] TranslationMemories
        {
            get;
        }

        ITermbase[] Termbases
        {
            get;
        }

        IResourceFile[] ResourceFiles
        {
            get;
        }

        IReferenceFile AddReferenceFile(string fileName);

        IReferenceFile AddReferenceFile(IPackageFile packageFile);

        IReport AddReport(string fileName);

        IReport AddReport(IPackageFile packageFile);

        /// <summary>
        /// Local TMs and termbases group several files under one name, given as file names or
        /// package files.
        /// </summary>
        ILocalTM AddLocalTM(string tmName, string[] fileName);

        ILocalTM AddLocalTM(string tmName, IPackageFile[] packageFile);

        /// <summary>
        /// Remote TMs and termbases hold no files, only a name plus a default connection name and
        /// URL.
        /// </summary>
        IRemoteTM AddRemoteTM(string tmName, string defaultConnectionName, System.Uri defaultConnectionUrl);

        ILocalTermbase AddLocalTermbase(string termbaseName, string[] fileName);

        ILocalTermbase AddLocalTermbase(string termbaseName, IPackageFile[] packageFile);

        IRemoteTermbase AddRemoteTermbase(string termbaseName, string defaultConnectionName, System.Uri defaultConnectionUrl);

        IResourceFile AddResourceFile(string fileName);

        IResourceFile AddResourceFile(IPackageFile packageFile);
    }
}
