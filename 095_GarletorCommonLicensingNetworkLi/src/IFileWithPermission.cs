namespace Garletor.Common.Licensing.NetworkLicenseServer
{
    /// <summary>
    /// Provides access with specific file with additional permission.
    /// <see cref="DemandPermission"/> can be used for declarative checkup before the file access.
    /// </summary>
    internal interface IFileWithPermission
    {
        string FilePath { get; }
        void DemandPermission();
    }
}
