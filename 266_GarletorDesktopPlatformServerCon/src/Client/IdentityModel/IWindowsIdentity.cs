namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// The Windows account the process runs as.
    /// </summary>
    public interface IWindowsIdentity
    {
        /// <summary>
        /// DOMAIN\user.
        /// </summary>
        string Name { get; }
    }
}
