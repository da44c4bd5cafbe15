/*
 * Data shape for an identity provider: its internal name, its display label and its sign-in URL.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class IdentityProviderResponse
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string SigninUrl { get; set; }
    }
}
