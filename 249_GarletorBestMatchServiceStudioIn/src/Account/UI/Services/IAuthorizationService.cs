/*
 * Declares builders of authorization request strings for plain, MFA and federated sign-in,
 * together with the CodeVerifier value.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services
{
    public interface IAuthorizationService
    {
        string CodeVerifier { get; }

        string GenerateAuthorizationRequest();

        string GenerateMfaAuthorizationRequest();

        string GenerateFederatedAuthorizationRequest(string connection);
    }
}
