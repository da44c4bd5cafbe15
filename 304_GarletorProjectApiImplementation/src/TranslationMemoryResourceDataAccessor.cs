using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryImpl;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Reads the language resources kept with translation memories, in the order of the memories: the first of a
    /// type for the language asked (its own culture first, with fallback one of the same language; a resource of
    /// no culture serves every language).
    /// </summary>
    public class TranslationMemoryResourceDataAccessor : IResourceDataAccessor
    {
        private readonly IList<LanguageResource> _resources;

        public TranslationMemoryResourceDataAccessor(IEnumerable<LanguageResource> resources)
        {
            _resources = resources.Where(r => r != null && r.Data != null && r.Data.Length > 0).ToList();
        }

        public ResourceStatus GetResourceStatus(CultureCode culture, LanguageResourceType t, bool fallback)
        {
            return Find(culture, t, fallback) == null ? ResourceStatus.NotAvailable : ResourceStatus.Loaded;
        }

        public Stream ReadResourceData(CultureCode culture, LanguageResourceType t, bool fallback)
        {
            byte[] data = GetResourceData(culture, t, fallback);
            return data == null ? null : new MemoryStream(data, false);
        }

        public byte[] GetResourceData(CultureCode culture, LanguageResourceType t, bool fallback)
        {
            LanguageResource resource = Find(culture, t, fallback);
            return resource == null ? null : resource.Data;
        }

        public List<CultureInfo> GetSupportedCultures(LanguageResourceType t)
        {
            return _resources.Where(r => r.Type == t && !string.IsNullOrEmpty(r.CultureName))
                .Select(r => CultureInfo.GetCultureInfo(r.CultureName)).Distinct().ToList();
        }

        private LanguageResource Find(CultureCode culture, LanguageResourceType t, bool fallback)
        {
            IEnumerable<LanguageResource> ofType = _resources.Where(r => r.Type == t);
            return ofType.FirstOrDefault(r => !string.IsNullOrEmpty(r.CultureName) && string.Equals(r.CultureName, culture.Name, System.StringComparison.OrdinalIgnoreCase))
                ?? (fallback ? ofType.FirstOrDefault(r => !string.IsNullOrEmpty(r.CultureName) && Neutral(r.CultureName) == Neutral(culture.Name)) : null)
                ?? ofType.FirstOrDefault(r => string.IsNullOrEmpty(r.CultureName));
        }

        private static string Neutral(string cultureName)
        {
            int dash = cultureName.IndexOf('-');
            return (dash < 0 ? cultureName : cultureName.Substring(0, dash)).ToLowerInvariant();
        }
    }
}
