/*
 * Response body holding the list of business accounts.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.BestMatchService.Common.Identity.V2
{
    public class BusinessAccountsReponse 
    {
        public IList<BusinessAccountTO> Items { get; set; }
    }
}
