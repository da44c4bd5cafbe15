/*
 * Plain data holder for one identity provider: its name, display name and sign-in URL.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    public class IdentityProviderResponse
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string SigninUrl { get; set; }
    }
}
