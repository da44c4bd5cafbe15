/*
 * Fetches business accounts with their settings from the studio BFF service and maps each one into
 * a BusinessAccount exposed as IAccount. The id, name and scopes come from its Info part, and the
 * portal URL comes from the entry itself.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Identity;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.BestMatchServiceStudioIntegration.Common;
internal class BusinessAccountsAdapter
{
    private readonly IStudioBFFService _bffClient;

    public BusinessAccountsAdapter(IStudioBFFService studioBffClient)
    {
        _bffClient = studioBffClient;
    }

    public async Task<IEnumerable<IAccount>> GetAccountsAsync()
    {      
        var accounts = await _bffClient.GetAccountsWithSettingsAsync();
        // Select is lazy, so the mapping runs again each time the result is enumerated.
        return accounts.Accounts.Select(a => ToBusinessAccount(a));
    }

    private BusinessAccount ToBusinessAccount(BusinessAccountWithSettingsResponse account)
    {
        return new BusinessAccount
        {
            Id = account.Info.Id,
            Name = account.Info.Name,
            Scopes = account.Info.Scopes,
            PortalUrl = account.AccountPortalUrl
        };
    }
}
