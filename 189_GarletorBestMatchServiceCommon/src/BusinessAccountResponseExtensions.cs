/*
 * Maps a business account response onto the BusinessAccount identity model, copying Id, Name and
 * Scopes into a new object.
 */
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchService.Common.Identity;

namespace Garletor.BestMatchService.Common
{
    internal static class BusinessAccountResponseExtensions
    {
        internal static BusinessAccount ToBusinessAccount(this BusinessAccountResponse account)
        {
            return new BusinessAccount
            {
                Id = account.Id,
                Name = account.Name,
                Scopes = account.Scopes
            };
        }
    }
}
