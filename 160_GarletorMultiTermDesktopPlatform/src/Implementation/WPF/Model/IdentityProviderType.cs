/*
 * Three identity provider kinds; WindowsAuthentication is the default, zero value.
 */
namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Model
{
    public enum IdentityProviderType
    {
        WindowsAuthentication,
        GarletorAuthentication,
        SingleSignOnSaml2
    }
}
