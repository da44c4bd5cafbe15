/*
 * Package kind; NotSet is zero and so the enum's default value.
 */
namespace Garletor.PackageApi
{
    public enum PackageType
    {
        NotSet = 0,
        Project = 1,
        Return = 2
    }
}
