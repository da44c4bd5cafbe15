/*
 * Shared lookups over language data and the embedded metadata. GetLanguage and
 * GetSupportedLanguages select languages by product. WalkHierarchy and its async twin try a lookup
 * on a language code, then on each parent code a supplied function returns, ending with the empty
 * code. GetDataHash and GetDataVersion read JSON resources from the executing assembly through
 * EmbeddedCultureMetadataService; GetDataHash reduces them to a 64-bit FNV-1a hash with
 * fnv_64a_str.
 */
using Garletor.Core.Globalization.DataVersion;
using Garletor.Core.Globalization.LanguageRegistry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization.CultureMetadataService;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Garletor.Core.Globalization.CultureMetadataManager
{
    internal static class Helpers
    {
        internal const string InvariantCulturePseudoCode = "invariant";

        /// <summary>
        /// The 64-bit FNV offset basis, the starting value of every hash.
        /// </summary>
        private static ulong Offest_basis = 14695981039346656037;

        /// <summary>
        /// A direct hit is returned only if it lists productId. Otherwise every language is scanned
        /// for an alternative code for that product that equals the code, ignoring case. The scan
        /// looks up a Product holding only ProductId, so it relies on how Product keys compare.
        /// With no match, the default pair gives null.
        /// </summary>
        public static T GetLanguage<T>(IDictionary<string, T> languages, string languageCodeInProduct, string productId) where T : LanguageData
        {
            languages.TryGetValue(languageCodeInProduct, out T lang);

            if (lang != null && lang.SupportedProducts.Keys.Any(x => x.ProductId == productId))
            {
                return lang;
            }

            var product = new Product { ProductId = productId };
            var lowerCode = languageCodeInProduct.ToLowerInvariant();

            var r = languages.FirstOrDefault(x =>
                x.Value.SupportedProducts.TryGetValue(product, out List<AlternativeLanguageCode> altCodes) &&
                altCodes.Any(y => string.CompareOrdinal(y.Code.ToLowerInvariant(), lowerCode) == 0)
            );

            return r.Value;
        }

        /// <summary>
        /// ProductId is compared ordinally and case-sensitively.
        /// </summary>
        public static T[] GetSupportedLanguages<T>(IEnumerable<T> languages, string productId) where T : LanguageData
        {
            return languages.Where(x => x.SupportedProducts.Keys.Any(y => string.Equals(y.ProductId, productId))).ToArray();
        }

        /// <summary>
        /// Tries f on the code, then on each parent from parentLangFn, until a result is non-null
        /// or the parent is empty or null. It then falls back to f(""), whose result is returned
        /// even if null. With a parent function that drops the last subtag, "zh-Hant-TW" tries
        /// "zh-Hant-TW", "zh-Hant", "zh", then "". An empty code goes straight to f(""), and more
        /// than ten failed codes throw, which also stops a cycling parent function.
        /// </summary>
        internal static T WalkHierarchy<T>(Func<string, T> f, string languageCode, Func<string, string> parentLangFn) where T : class
        {
            if (languageCode == null)
            {
                throw new ArgumentNullException(nameof(languageCode));
            }
            var codesTried = new List<string>();
            if (languageCode.Length > 0)
            {
                while (!string.IsNullOrEmpty(languageCode))
                {
                    T r = f(languageCode);
                    if (r != null)
                    {
                        return r;
                    }

                    codesTried.Add(languageCode);

                    if (codesTried.Count > 10)
                    {
                        throw new CultureMetadataException("Language parent path too long: " + string.Join(" / ", codesTried));
                    }

                    languageCode = parentLangFn.Invoke(languageCode);
                }
            }
            return f(string.Empty);
        }

        /// <summary>
        /// The null check runs here, outside the async method, so ArgumentNullException reaches the
        /// caller at once instead of being stored in the returned Task.
        /// </summary>
        internal static Task<T> WalkHierarchyAsync<T>(Func<string, Task<T>> f, string languageCode, Func<string, Task<string>> parentLangFn) where T : class
        {
            if (languageCode == null)
            {
                throw new ArgumentNullException(nameof(languageCode));
            }
            return WalkHierarchyInternalAsync(f, languageCode, parentLangFn);
        }

        /// <summary>
        /// Same walk and ten-code limit as WalkHierarchy, awaiting each lookup and each parent step
        /// in turn.
        /// </summary>
        internal static async Task<T> WalkHierarchyInternalAsync<T>(Func<string, Task<T>> f, string languageCode, Func<string, Task<string>> parentLangFn) where T : class
        {
            var codesTried = new List<string>();
            if (languageCode.Length > 0)
            {
                while (!string.IsNullOrEmpty(languageCode))
                {
                    T r = await f(languageCode);
                    if (r != null)
                    {
                        return r;
                    }

                    codesTried.Add(languageCode);

                    if (codesTried.Count > 10)
                    {
                        throw new CultureMetadataException("Language parent path too long: " + string.Join(" / ", codesTried));
                    }

                    languageCode = await parentLangFn.Invoke(languageCode);
                }
            }
            return await f(string.Empty);
        }

        /// <summary>
        /// The resources are appended in a fixed order with no separators, so reordering them
        /// produces a different input string and hash.
        /// </summary>
        public static ulong GetDataHash()
        {
            //Takes a collection of data and generates a unique hash using the JSON data strings
            var sb = new StringBuilder();
            var assembly = Assembly.GetExecutingAssembly();
            sb.Append(EmbeddedCultureMetadataService.GetLanguageRegistryJson(assembly));
            sb.Append(EmbeddedCultureMetadataService.GetUnitDefinitionsJson(assembly));
            foreach (var x in EmbeddedCultureMetadataService.GetLanguageMetadataJson(assembly))
            {
                sb.Append(x);
            }
            foreach (var x in EmbeddedCultureMetadataService.GetUnitMetadataJson(assembly))
            {
                sb.Append(x);
            }
            foreach (var x in EmbeddedCultureMetadataService.GetNumberMetadataJson(assembly))
            {
                sb.Append(x);
            }

            return fnv_64a_str(sb.ToString());
        }
        /// <summary>
        /// Returns the Version field of the embedded data-version JSON.
        /// </summary>
        public static string GetDataVersion()
        {
            var assembly = Assembly.GetExecutingAssembly();

            string JsonFile = EmbeddedCultureMetadataService.GetDataVersionJson(assembly);

            DataVersion.DataVersion dataVersion = JsonConvert.DeserializeObject<DataVersion.DataVersion>(JsonFile);

            return dataVersion.Version;
        }

        /// <summary>
        /// FNV-1a over UTF-16 chars: each char is XORed in whole, then the value is multiplied by
        /// the FNV prime 2^40 + 0x1B3. The multiply is written as hval plus shifted copies, since
        /// 1+2+16+32+128+256 = 0x1B3. Arithmetic wraps modulo 2^64 in the default unchecked
        /// context.
        /// </summary>
        private static ulong fnv_64a_str(string str)
        {
            ulong hval = Offest_basis;
            foreach (var b in str)
            {
                hval ^= b;
                hval += ((hval) << 1) + ((hval) << 4) + ((hval) << 5) +
                  ((hval) << 7) + ((hval) << 8) + ((hval) << 40);
            }
            return hval;
        }
    }
}
