/*
 * Declares global user calls: fetch the user's accounts, and sync the user profile by sending an
 * ID token.
 */
using Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers.ResponseModels;
using System.Threading.Tasks;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers
{
    public interface IGlobalUserClient
    {
        Task<GlobalUserAccountResponse> GetAccountsAsync();
        Task<SyncUserProfileResponse> SyncUserProfileAsync(string idToken);
    }
}
