namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// A way of signing in that a terminology server offers, as its user manager describes it.
    /// </summary>
    public class IdentityProviderInfo
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string SigninUrl { get; set; }
    }
}
