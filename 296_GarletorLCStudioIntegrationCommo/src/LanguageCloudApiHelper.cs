using System.Collections.Generic;
using System.Linq;
using Garletor.LanguageCloud.Client.Account;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Common.Domain;
using Garletor.LanguageCloud.Contracts.Account.To;
using Garletor.LanguageCloud.Contracts.Project;
using Garletor.LCStudioIntegration.Common.Extensions;

namespace Garletor.LCStudioIntegration.Common
{
    /// <summary>
    /// Calls on the cloud for the signed-in account (<see cref="ApiContext.Current"/>).
    /// </summary>
    public static class LanguageCloudApiHelper
    {
        /// <summary>
        /// The language pairs the account's subscription machine-translates: the pairs of the
        /// language expertise of its machine translation systems (quality Q1), each pair once.
        /// Asked of the cloud once and kept in the context's language cache.
        /// </summary>
        public static IList<LanguagePair> GetSubscriptionLanguages()
        {
            var cache = ApiContext.Current.LanguageCache;
            if (cache.SubscriptionLanguages == null)
            {
                var expertise = new RemoteAccountProfileServiceClient().GetLanguageExpertise4TranslationSystems(
                    new GetLanguagesRequest { Quality = TranslationQualityEnum.Q1.ToString() });
                cache.SubscriptionLanguages = expertise.GetVerticals().Values
                    .SelectMany(verticals => verticals)
                    .Select(vertical => vertical.LanguagePair)
                    .GroupBy(pair => pair.From.Code + "-" + pair.To.Code)
                    .Select(pairs => pairs.First())
                    .ToList();
            }

            return cache.SubscriptionLanguages;
        }
    }
}
