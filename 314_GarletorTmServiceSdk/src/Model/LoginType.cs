/*
 * Kinds of login that IRestClientAuthenticator.GetLoginType reports; WindowsUser is 0, the
 * default.
 */
namespace Garletor.TmService.Sdk.Model
{
    public enum LoginType
    {
        WindowsUser,
        GarletorUser,
        SsoUser,
        CloudUser
    }
}
