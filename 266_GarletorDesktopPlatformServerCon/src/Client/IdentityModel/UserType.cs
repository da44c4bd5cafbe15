namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// Order sets the numeric values; GARLETORUser is zero and is the fallback for unknown server
    /// types.
    /// </summary>
    public enum UserType
    {
        GARLETORUser,
        WindowsUser,
        CustomUser,
        IdpUser
    }
}
