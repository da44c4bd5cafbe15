/*
 * Exposes one method, GetToken, which returns a token as a string.
 */
namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IStudioAuthentication
    {
        string GetToken();
    }
}
