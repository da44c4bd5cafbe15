/*
 * Roles a package file can have, used by IPackageFile.Role and IPackage.AddFile.
 */
namespace Garletor.PackageApi
{
    public enum FileRole
    {
        SourceFile = 0,
        TargetFile = 1,
        ReferenceFile = 2,
        ResourceFile = 3,
        Report = 4,
        TM = 5,
        Termbase = 6
    }
}
