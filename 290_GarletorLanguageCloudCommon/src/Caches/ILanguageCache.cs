using Garletor.LanguageCloud.Common.Domain;

using System.Collections.Generic;

namespace Garletor.LanguageCloud.Common.Caches
{
    /// <summary>
    /// Language Cache Interface
    /// </summary>
    public interface ILanguageCache : ICache
    {
        /// <summary>
        /// Gets / sets subscription's source and target languages
        /// </summary>
        IList<LanguagePair> SubscriptionLanguages { get; set; }

        /// <summary>
        /// Gets / sets all Language Cloud available languages
        /// </summary>
        IList<LanguageCloudActiveLanguages> LanguageCloudLanguages { get; set; }
    }
}
