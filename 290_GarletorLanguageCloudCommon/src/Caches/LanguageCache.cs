/*
 * In-memory holder for subscription language pairs and active LanguageCloud languages, filled by
 * callers. Clear empties both lists in place, which requires both to be set. Refresh always throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Garletor.LanguageCloud.Common.Domain;

namespace Garletor.LanguageCloud.Common.Caches
{
    public class LanguageCache : ILanguageCache
    {
        public System.Collections.Generic.IList<Domain.LanguagePair> SubscriptionLanguages
        {
            get;
            set;
        }

        public System.Collections.Generic.IList<Domain.LanguageCloudActiveLanguages> LanguageCloudLanguages
        {
            get;
            set;
        }

        public void Clear()
        {
            SubscriptionLanguages.Clear();
            LanguageCloudLanguages.Clear();
        }

        public void Refresh()
        {
            throw new NotSupportedException("Not supported!");
        }
    }
}
