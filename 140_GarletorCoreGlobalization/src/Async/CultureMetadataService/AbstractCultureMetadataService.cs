/*
 * Loads culture metadata into memory from JSON strings and answers ICultureMetadataService queries
 * from it, returning already-completed tasks. A subclass must call LoadLanguagesFromJson first,
 * because LoadLanguageMetadata checks against the language dictionary and the hierarchy walk used
 * during unit validation reads it. LoadNumberMetadata must run before
 * LoadUnitDefinitionsAndMetadata, because the lookup handed to unit validation reads
 * _numberMetadatas. Internally the invariant language is keyed by the empty string, while callers
 * pass "invariant"; MapLanguageCode converts incoming codes and Unwrap converts outgoing
 * languages. Most queries map and unalias the requested codes first, then skip codes that are not
 * found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization.CultureMetadataManager;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Garletor.Core.Globalization.CultureMetadataService;
using Garletor.Core.Globalization.LanguageMetadata;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Globalization.NumberMetadata;
using Garletor.Core.Globalization.UnitDefinition;
using Garletor.Core.Globalization.UnitMetadata;

namespace Garletor.Core.Globalization.Async.CultureMetadataService
{
    public abstract class AbstractCultureMetadataService : ICultureMetadataService
    {
        /// <summary>
        /// Languages keyed by code, with the invariant language stored under the empty string.
        /// Built by LoadLanguagesFromJson and read by the language queries and by WalkHierarchy.
        /// </summary>
        private LanguageCodeDictionary<LanguageData> _languages;
        /// <summary>
        /// Maps each alias to the primary code of the language that declares it; read only by
        /// UnaliasLanguageCode.
        /// </summary>
        private LanguageCodeDictionary<string> _languageCodesByAlias;
        /// <summary>
        /// Keyed by language code, ignoring case; also read through the hierarchy lookup built
        /// during unit loading.
        /// </summary>
        private Dictionary<string, NumberMetadata.NumberMetadata> _numberMetadatas;

        private UnitDefinitionSet _unitDefinitionSet;
        /// <summary>
        /// One set per language code, keyed ignoring case.
        /// </summary>
        private Dictionary<string, UnitMetadataSet> _unitMetadataSets;

        private Dictionary<string, LanguageMetadata.LanguageMetadata> _languageMetadata;
        private string _dataVersion;

        /// <summary>
        /// Needs _languages to be loaded already, since the set of metadata names must match its
        /// keys exactly in both directions. The field is assigned only after every check passes, so
        /// a load that throws leaves the earlier value in place.
        /// </summary>
        protected void LoadLanguageMetadata(IEnumerable<string> languageMetadataJson)
        {
            var languageMetadatas = new Dictionary<string, LanguageMetadata.LanguageMetadata>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var metadataJson in languageMetadataJson)
            {
                var languageMetadata = JsonConvert.DeserializeObject<LanguageMetadata.LanguageMetadata>(metadataJson);
                // The dictionary comparer ignores case, so names "en" and "EN" count as
                // duplicates. The duplicate check runs before Validate.
                if (languageMetadatas.ContainsKey(languageMetadata.Name))
                    throw new CultureMetadataException("LanguageMetadata with duplicate name " + languageMetadata.Name);
                languageMetadata.Validate();
                languageMetadatas.Add(languageMetadata.Name, languageMetadata);
            }
            // Every loaded language must have its own metadata entry.
            foreach (var name in _languages.Select(x => x.Key))  //Check for missing files
            {
                if (!languageMetadatas.ContainsKey(name))
                    throw new CultureMetadataException("Missing LanguageMetadata for language " + name);
            }
            // Every metadata entry must also belong to a loaded language.
            foreach (var name in languageMetadatas.Select(x => x.Key))  //Check for extra files
            {
                if (!_languages.ContainsKey(name))
                    throw new CultureMetadataException("LanguageMetadata found for unknown language " + name);
            }
            _languageMetadata = languageMetadatas;
        }

        /// <summary>
        /// Parses the unit definitions and one UnitMetadataSet per JSON string, rejecting null or
        /// repeated language codes (ignoring case). It then validates everything together before
        /// assigning either field, so a failure leaves both fields unchanged. Needs _languages and
        /// _numberMetadatas to be loaded first.
        /// </summary>
        protected void LoadUnitDefinitionsAndMetadata(string unitDefinitionsJson, IEnumerable<string> unitMetadataJson)
        {
            var unitDefinitionSet = LoadUnitDefinitionsFromJson(unitDefinitionsJson);

            var unitMetadataSets = new Dictionary<string, UnitMetadataSet>(StringComparer.InvariantCultureIgnoreCase);
            foreach (string metadataSetJson in unitMetadataJson)
            {
                UnitMetadataSet set = UnitMetadataSet.DeserializeObject(metadataSetJson);
                if (set.LanguageCode == null)
                    throw new UnitMetadataRegistryException("UnitMetadataSet with null LanguageCode!");
                if (unitMetadataSets.ContainsKey(set.LanguageCode))
                    throw new UnitMetadataRegistryException("UnitMetadataSet with duplicate LanguageCode: " + set.LanguageCode);
                unitMetadataSets.Add(set.LanguageCode, set);
            }

            // The per-level lookup returns null (TryGetValue's default) for a code with no entry
            // of its own. Helpers.WalkHierarchy receives it together with the parent-code function
            // from the private WalkHierarchy below.
            Func<string, NumberMetadata.NumberMetadata> getNumberMetadataFunc = x => WalkHierarchy<NumberMetadata.NumberMetadata>(
                        y => { _numberMetadatas.TryGetValue(y, out var res); return res; },
                        x);

            UnitMetadataRegistry.Validate(getNumberMetadataFunc, unitMetadataSets, unitDefinitionSet);

            _unitMetadataSets = unitMetadataSets;
            _unitDefinitionSet = unitDefinitionSet;
        }


        /// <summary>
        /// Adapts Helpers.WalkHierarchy to this service by supplying a parent-code function. A null
        /// or empty code has no parent. A code missing from _languages throws
        /// UnsupportedLanguageException. Any other code returns its stored ParentLanguageCode.
        /// </summary>
        private T WalkHierarchy<T>(Func<string, T> f, string languageCode) where T : class
        {
            string GetParentCode(string z)
            {
                if (string.IsNullOrEmpty(z))
                    return null;

                if (!_languages.TryGetValue(z, out var langData))
                    throw new UnsupportedLanguageException("Unsuppported language " + z);

                return langData.ParentLanguageCode;
            }

            return Helpers.WalkHierarchy<T>(f, languageCode, GetParentCode);
        }

        /// <summary>
        /// Rejects null or repeated language codes (ignoring case). It then validates the whole set
        /// at once with NumberMetadata.Validate and assigns the field only after validation
        /// succeeds.
        /// </summary>
        protected void LoadNumberMetadata(IEnumerable<string> numberMetadataJson)
        {
            var metadatas = new Dictionary<string, NumberMetadata.NumberMetadata>(StringComparer.InvariantCultureIgnoreCase);
            foreach (string metadataJson in numberMetadataJson)
            {
                var metadata = NumberMetadata.NumberMetadata.DeserializeObject(metadataJson);
                if (metadata.LanguageCode == null)
                    throw new NumberMetadata.NumberMetadataException("NumberMetadata with null LanguageCode!");
                if (metadatas.ContainsKey(metadata.LanguageCode))
                    throw new NumberMetadata.NumberMetadataException("NumberMetadata with duplicate LanguageCode: " + metadata.LanguageCode);
                metadatas.Add(metadata.LanguageCode, metadata);
            }
            NumberMetadata.NumberMetadata.Validate(metadatas);
            _numberMetadatas = metadatas;
        }

        /// <summary>
        /// Pairs a language with the regional variant codes computed during loading; a null
        /// language gives null.
        /// </summary>
        private static LanguageAndVariants Unwrap(LanguageData lang)
        {
            if (lang == null)
                return null;
            var res = new LanguageAndVariants
            {
                LanguageData = lang,
                RegionSpecificLanguageCodes = lang._regionalVariantCodes
            };
            // res holds this same object, so the rename still shows in the result. The rename is
            // written into the LanguageData stored in _languages, so later calls see "invariant"
            // as well, while the dictionary key stays empty.
            if (lang.LanguageCode.Length == 0)  //We use this as a special case in the public API for the invariant language
                lang.LanguageCode = "invariant";
            return res;
        }

        /// <summary>
        /// Converts a public code to its internal key. Null and empty input throw. "invariant" in
        /// any letter case becomes the empty string, so "Invariant" gives "". Any other code is
        /// returned unchanged.
        /// </summary>
        private static string MapLanguageCode(string languageCode)
        {
            if (languageCode == null)
                throw new CultureMetadataException("Language code must not be null");
            if (languageCode.Length == 0)
                throw new CultureMetadataException("Empty string is not a valid language code for ICultureMetadataService");
            if (string.CompareOrdinal(languageCode.ToLowerInvariant(), "invariant") == 0)
                return string.Empty;
            return languageCode;
        }

        /// <summary>
        /// Maps a given language code alias to its primary language code, if it is an alias. Otherwise the languageCode as provided is returned.
        /// Null and empty codes are returned as they are.
        /// </summary>
        /// <param name="languageCode"></param>
        /// <returns></returns>
        private string UnaliasLanguageCode(string languageCode)
        {
            // The empty string is the invariant language's internal key, so it skips the alias
            // lookup.
            if (String.IsNullOrEmpty(languageCode))
                return languageCode;
            if (_languageCodesByAlias.TryGetValue(languageCode, out var foundValue))
                return foundValue;

            return languageCode;
        }

        /// <summary>
        /// Each code passes through MapLanguageCode and then UnaliasLanguageCode. Results keep the
        /// input order and any repeats, and a null or empty element throws.
        /// </summary>
        private List<string> MapAndUnaliasLanguageCodes(IEnumerable<string> languageCodes)
        {
            var res = new List<string>();
            foreach (var l in languageCodes)
            {
                var lx = MapLanguageCode(l);
                lx = UnaliasLanguageCode(lx);
                res.Add(lx);
            }
            return res;
        }

        /// <summary>
        /// Returns whatever SetDataVersion stored, which is null if it was never called.
        /// </summary>
        public Task<string> GetVersionAsync()
        {
            return Task.FromResult(_dataVersion);
        }

        public Task<LanguageAndVariants> GetLanguageAsync(string languageCodeInProduct, string productId)
        {
            // This path maps the code but does not unalias it. The product-specific lookup is done
            // by Helpers.GetLanguage.
            languageCodeInProduct = MapLanguageCode(languageCodeInProduct);
            var l = Helpers.GetLanguage(_languages, languageCodeInProduct, productId);
            return Task.FromResult(Unwrap(l));
        }

        /// <summary>
        /// A null argument returns every loaded language. Otherwise the result follows the request
        /// order, drops codes that resolve to no language and repeats a language once per repeated
        /// code.
        /// </summary>
        public virtual Task<LanguageAndVariants[]> GetLanguagesAsync(string[] languageCodes = null)
        {
            if (languageCodes != null)
            {
                languageCodes = MapAndUnaliasLanguageCodes(languageCodes).ToArray();

                var res = new List<LanguageAndVariants>();
                foreach (var l in languageCodes)
                {
                    _languages.TryGetValue(l, out var lang);
                    if (lang != null)
                        res.Add(Unwrap(lang));
                }
                return Task.FromResult(res.ToArray());
            }

            return Task.FromResult(_languages.Values.Select(x => Unwrap(x)).ToArray());
        }

        public Task<LanguageAndVariants[]> GetNeutralLanguagesAsync()
        {
            // Keeps only languages flagged IsNeutral.
            return Task.FromResult(_languages.Values.Where(x => x.IsNeutral).Select(x => Unwrap(x)).ToArray());
        }

        public Task<LanguageAndVariants[]> GetSupportedLanguagesAsync(string productId)
        {
            return Task.FromResult(
                Helpers.GetSupportedLanguages(_languages.Values, productId)
                    .Select(x => Unwrap(x))
                    .ToArray());
        }

        /// <summary>
        /// Collects the product keys from every language's SupportedProducts and keeps the first
        /// Product seen for each ProductId, so a product supported by several languages appears
        /// once.
        /// </summary>
        public Task<Product[]> GetAllRegisteredProductsAsync()
        {
            return Task.FromResult(_languages.Values.SelectMany(x => x.SupportedProducts.Keys)
                        .GroupBy(y => y.ProductId)
                        .Select(z => z.First()).ToArray());
        }

        /// <summary>
        /// A null argument returns all language metadata. Otherwise codes are mapped and unaliased
        /// and looked up ignoring case.
        /// </summary>
        public virtual Task<LanguageMetadata.LanguageMetadata[]> GetLanguageMetadataAsync(string[] languageCodes = null)
        {
            if (languageCodes == null)
                return Task.FromResult(_languageMetadata.Values.ToArray());

            languageCodes = MapAndUnaliasLanguageCodes(languageCodes).ToArray();

            var res = new List<LanguageMetadata.LanguageMetadata>();
            foreach (var l in languageCodes)
            {
                if (_languageMetadata.TryGetValue(l, out var foundValue))
                    res.Add(foundValue);
                //Silently ignore unknown languages
            }

            return Task.FromResult(res.ToArray());
        }

        public Task<NumberMetadata.NumberMetadata[]> GetNumberMetadataAsync(string[] languageCodes)
        {
            // There is no all-languages fallback here: the codes go straight into mapping, which
            // throws on a null or empty element.
            languageCodes = MapAndUnaliasLanguageCodes(languageCodes).ToArray();

            var res = new List<NumberMetadata.NumberMetadata>();
            foreach (var l in languageCodes)
            {
                if (_numberMetadatas.TryGetValue(l, out var foundValue))
                    res.Add(foundValue);
                //Silently ignore unknown languages
            }
            return Task.FromResult(res.ToArray());
        }

        public Task<UnitDefinition.UnitDefinition[]> GetUnitDefinitionsAsync()
        {
            return Task.FromResult(_unitDefinitionSet.UnitDefinitions.ToArray());
        }

        /// <summary>
        /// Results are keyed by the resolved code, not the requested one. If "xx" is an alias of
        /// "yy", the entry appears under "yy", and "invariant" appears under "". Repeated codes
        /// overwrite the same key.
        /// </summary>
        public Task<Dictionary<string, UnitMetadata.UnitMetadata[]>> GetUnitMetadataAsync(string[] languageCodes)
        {
            languageCodes = MapAndUnaliasLanguageCodes(languageCodes).ToArray();

            var res = new Dictionary<string, UnitMetadata.UnitMetadata[]>();
            foreach (var l in languageCodes)
            {
                if (_unitMetadataSets.TryGetValue(l, out var foundValue))
                    res[l] = foundValue.UnitMetadataList.ToArray();
                //Silently ignore unknown languages
            }
            return Task.FromResult(res);
        }


        private static UnitDefinitionSet LoadUnitDefinitionsFromJson(string value)
        {
            return UnitDefinitionSet.DeserializeObject(value);
        }


        /// <summary>
        /// Stores the version string returned by GetVersionAsync.
        /// </summary>
        protected void SetDataVersion(string dataVersion)
        {
            _dataVersion = dataVersion;
        }

        /// <summary>
        /// Must run before the other loaders. Exactly one language must have the code "invariant",
        /// ignoring case. It is renamed to the empty string before registry validation, so the
        /// validation and the dictionary both see the internal key. Both fields are assigned last.
        /// </summary>
        protected void LoadLanguagesFromJson(string value)
        {
            var languageData = JsonConvert.DeserializeObject<LanguageDataContainer>(value);

            //Get the language with the special "invariant" code and rewrite the code so that in public API it's just string.Empty
            var invariant = languageData.AllLanguages.Where(x => string.CompareOrdinal(x.LanguageCode.ToLowerInvariant(), "invariant") == 0).ToList();
            if (invariant.Count != 1)
                throw new CultureMetadataException("Language data for invariant language not found");
            invariant[0].LanguageCode = string.Empty;

            Garletor.Core.Globalization.LanguageRegistry.LanguageRegistry.Validate(languageData.AllLanguages);

            var dict = new LanguageCodeDictionary<LanguageData>();
            foreach (var l in languageData.AllLanguages)
            {
                dict.TryAdd(l.LanguageCode, l);
            }

            //Collect the regional variants and the aliases of each language. Can't do this until primary list is populated
            var cAliases = new LanguageCodeDictionary<string>();
            foreach (var l in languageData.AllLanguages)
            {
                string lowerCode = l.LanguageCode.ToLowerInvariant();
                // A language's regional variants are the non-neutral languages whose parent code
                // equals its code, ignoring case. For example, a specific language with parent
                // "fr" is listed under "fr". This runs as a second pass because it scans the fully
                // built dictionary.
                l._regionalVariantCodes = dict.Values.Where(x => !x.IsNeutral && string.CompareOrdinal(lowerCode, x.ParentLanguageCode.ToLowerInvariant()) == 0).Select(y => y.LanguageCode).ToArray();

                if (l.Aliases != null)
                {
                    foreach (string alias in l.Aliases)
                    {
                        // Each alias maps to the primary code as stored, so an alias of the
                        // invariant language maps to "".
                        cAliases.TryAdd(alias, l.LanguageCode);
                    }
                }
            }
            _languages = dict;
            _languageCodesByAlias = cAliases;
        }
    }
}
