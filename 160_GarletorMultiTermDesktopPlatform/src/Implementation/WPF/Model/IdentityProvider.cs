/*
 * Two plain property bags for identity providers. ResponseIdentityProvider has the same members as
 * IdentityProvider except that it has no Type.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Model
{
    public class IdentityProvider
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string SigninUrl { get; set; }
        public IdentityProviderType Type { get; set; }
    }

    internal class ResponseIdentityProvider
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string SigninUrl { get; set; }
    }
}
