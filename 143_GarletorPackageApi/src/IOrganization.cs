/*
 * Top grouping in a package, holding projects and configurations plus the shared asset lists of
 * INonTranslatableAssets.
 */
namespace Garletor.PackageApi
{
    public interface IOrganization : IPackageObject, INonTranslatableAssets
    {
        IProject[] Projects
        {
            get;
        }

        IConfiguration[] Configurations
        {
            get;
        }

        IProject AddProject(string projectName);

        IConfiguration AddConfiguration(string name);
    }
}
