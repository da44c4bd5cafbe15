/*
 * Fetches the account list from the Studio BFF client and maps each returned item to an IAccount
 * through ToBusinessAccount.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchService.Common.Identity;

namespace Garletor.BestMatchService.Common
{
    public class BusinessAccountsAdapter
    {
        private readonly IStudioBFFService _bffClient;

        public BusinessAccountsAdapter(IStudioBFFService studioBffClient)
        {
            _bffClient = studioBffClient;
        }

        public async Task<IEnumerable<IAccount>> GetAccountsAsync()
        {
            var response = await _bffClient.GetAccountsAsync();
            // Select is lazy, so each item is converted only when the caller enumerates the
            // result.
            return response.Items.Select(a => a.ToBusinessAccount());
        }
    }
}
