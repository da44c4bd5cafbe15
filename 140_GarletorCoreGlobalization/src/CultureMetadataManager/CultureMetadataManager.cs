using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Globalization.Async.CultureMetadataManager;
using Garletor.Core.Globalization.Async.LanguageRegistry;
using Garletor.Core.Globalization.CultureMetadataService;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Globalization.UnitMetadata;

namespace Garletor.Core.Globalization.CultureMetadataManager
{
	/// <summary>
	/// Serves languages, language metadata, cultures, number and unit metadata from a culture metadata service,
	/// keeping what it has fetched in CultureDataCaches. The invariant language has the empty code here and
	/// "invariant" towards the service.
	/// </summary>
	public class CultureMetadataManager : ICultureMetadataManager
	{
		private readonly ICultureMetadataService _service;
		private readonly CultureDataCaches _caches = new CultureDataCaches();
		private readonly ConcurrentDictionary<string, StableCultureInfo> _stableCultureInfos =
			new ConcurrentDictionary<string, StableCultureInfo>(StringComparer.OrdinalIgnoreCase);

		public CultureMetadataManager(ICultureMetadataService cultureMetadataService)
		{
			_service = cultureMetadataService ?? throw new ArgumentNullException(nameof(cultureMetadataService));
		}

		public Task<string> GetDataVersionAsync()
		{
			return _service.GetVersionAsync();
		}

		/// <summary>
		/// Named codes are returned whatever they are (unknown ones are left out); without codes every language
		/// is returned, less machine cultures and deprecated languages as the flags ask.
		/// </summary>
		public async Task<LanguageBase[]> GetLanguagesAsync(string[] languageCodes = null, bool ignoreMachineCulturesUnlessNamed = false, bool excludeDeprecatedUnlessNamed = true)
		{
			if (languageCodes != null)
			{
				var res = new List<LanguageBase>();
				foreach (var code in languageCodes)
				{
					var language = await GetLanguageAsync(code);
					if (language != null)
					{
						res.Add(language);
					}
				}
				return res.ToArray();
			}

			await LoadAllLanguagesAsync();
			return Filter(_caches.Languages.Values, ignoreMachineCulturesUnlessNamed, excludeDeprecatedUnlessNamed);
		}

		/// <summary>
		/// Null for an unknown code; "invariant" and the empty code give the invariant language.
		/// </summary>
		public async Task<LanguageBase> GetLanguageAsync(string languageCode)
		{
			if (languageCode == null)
			{
				throw new ArgumentNullException(nameof(languageCode));
			}
			if (_caches.LanguageCodesByAlias.TryGetValue(languageCode, out var primaryCode))
			{
				languageCode = primaryCode;
			}
			if (_caches.Languages.TryGetValue(languageCode, out var cached))
			{
				return cached;
			}

			var found = (await _service.GetLanguagesAsync(new[] { ToServiceCode(languageCode) })).FirstOrDefault();
			lock (_caches.LanguagesLocker)
			{
				var language = found == null ? null : Cache(found);
				if (language != null && !LanguageBase.Equals(language.LanguageCode, languageCode))
				{
					_caches.LanguageCodesByAlias.TryAdd(languageCode, language.LanguageCode);
					return language;
				}
				return _caches.Languages.GetOrAdd(languageCode, language);
			}
		}

		public async Task<LanguageBase> GetLanguageAsync(string languageCodeInProduct, string productId)
		{
			var found = await _service.GetLanguageAsync(languageCodeInProduct, productId);
			if (found == null)
			{
				return null;
			}
			lock (_caches.LanguagesLocker)
			{
				return Cache(found);
			}
		}

		public async Task<LanguageBase[]> GetAllNeutralLanguagesAsync(bool ignoreMachineCultures = false, bool excludeDeprecated = true)
		{
			if (!_caches.AllLanguagesRetrieved && !_caches.AllNeutralLanguagesRetrieved)
			{
				var all = await _service.GetNeutralLanguagesAsync();
				lock (_caches.LanguagesLocker)
				{
					foreach (var l in all)
					{
						Cache(l);
					}
					_caches.AllNeutralLanguagesRetrieved = true;
				}
			}
			return Filter(_caches.Languages.Values.Where(x => x != null && x.IsNeutral), ignoreMachineCultures, excludeDeprecated);
		}

		public async Task<LanguageBase[]> GetAllSpecificLanguagesAsync(bool ignoreMachineCultures = false, bool excludeDeprecated = true)
		{
			await LoadAllLanguagesAsync();
			return Filter(_caches.Languages.Values.Where(x => x != null && !x.IsNeutral), ignoreMachineCultures, excludeDeprecated);
		}

		public async Task<Product[]> GetAllRegisteredProductsAsync()
		{
			if (_caches.AllRegisteredProducts == null)
			{
				_caches.AllRegisteredProducts = await _service.GetAllRegisteredProductsAsync();
			}
			return _caches.AllRegisteredProducts;
		}

		public async Task<LanguageBase[]> GetSupportedLanguagesAsync(string productId)
		{
			lock (_caches.LanguagesLocker)
			{
				if (_caches.SupportedLanguagesByProductId.TryGetValue(productId, out var cached))
				{
					return cached;
				}
			}
			var found = await _service.GetSupportedLanguagesAsync(productId);
			lock (_caches.LanguagesLocker)
			{
				var res = found.Select(Cache).ToArray();
				_caches.SupportedLanguagesByProductId[productId] = res;
				return res;
			}
		}

		/// <summary>
		/// The codes the product uses for the language; empty when the language is unknown or the product does
		/// not support it.
		/// </summary>
		public async Task<IList<AlternativeLanguageCode>> GetAlternativeLanguageCodesAsync(string productId, string languageCode)
		{
			var language = await GetLanguageAsync(languageCode);
			var codes = language?.SupportedProducts?.FirstOrDefault(x => string.Equals(x.Key.ProductId, productId)).Value;
			return codes == null ? new List<AlternativeLanguageCode>() : codes.ToList();
		}

		/// <summary>
		/// The metadata of the languages and of their parents, since what is made for a parent also serves
		/// its regional variants; the invariant language is left out unless named.
		/// </summary>
		public async Task<LanguageMetadata.LanguageMetadata[]> GetApplicableLanguageMetadataAsync(string[] languageCodes)
		{
			if (languageCodes == null)
			{
				return await GetLanguageMetadataAsync();
			}
			var codes = new List<string>();
			foreach (var code in languageCodes)
			{
				var language = await GetLanguageAsync(code);
				if (language == null)
				{
					continue;
				}
				codes.Add(language.LanguageCode);
				var parent = await language.GetParentLanguageAsync();
				while (parent != null && parent.LanguageCode.Length > 0)
				{
					codes.Add(parent.LanguageCode);
					parent = await parent.GetParentLanguageAsync();
				}
			}
			return await GetLanguageMetadataAsync(codes.Distinct(StringComparer.OrdinalIgnoreCase).ToArray());
		}

		/// <summary>
		/// Without codes, the metadata of every language; unknown codes are left out.
		/// </summary>
		public async Task<LanguageMetadata.LanguageMetadata[]> GetLanguageMetadataAsync(string[] languageCodes = null)
		{
			if (languageCodes == null)
			{
				if (!_caches.AllLanguageMetadatasRetrieved)
				{
					var all = await _service.GetLanguageMetadataAsync();
					lock (_caches.LanguageMetadatasLocker)
					{
						foreach (var metadata in all)
						{
							_caches.LanguageMetadatas[metadata.Name] = metadata;
						}
						_caches.AllLanguageMetadatasRetrieved = true;
					}
				}
				return _caches.LanguageMetadatas.Values.Distinct().ToArray();
			}

			var res = new List<LanguageMetadata.LanguageMetadata>();
			foreach (var code in languageCodes)
			{
				if (!_caches.LanguageMetadatas.TryGetValue(code, out var metadata))
				{
					metadata = (await _service.GetLanguageMetadataAsync(new[] { ToServiceCode(code) })).FirstOrDefault();
					if (metadata != null)
					{
						_caches.LanguageMetadatas.TryAdd(code, metadata);
					}
				}
				if (metadata != null)
				{
					res.Add(metadata);
				}
			}
			return res.ToArray();
		}

		/// <summary>
		/// A culture with the language's code, names and formats, built on the nearest .NET culture of the
		/// language or its parents. Throws UnsupportedLanguageException for an unknown code.
		/// </summary>
		public async Task<StableCultureInfo> GetStableCultureInfoAsync(string languageCode)
		{
			if (languageCode == null)
			{
				throw new ArgumentNullException(nameof(languageCode));
			}
			if (_stableCultureInfos.TryGetValue(languageCode, out var cached))
			{
				return cached;
			}

			var language = await GetLanguageAsync(languageCode);
			if (language == null)
			{
				throw new UnsupportedLanguageException("Unsupported language " + languageCode);
			}
			var metadata = (await GetLanguageMetadataAsync(new[] { language.LanguageCode })).FirstOrDefault();
			if (metadata == null)
			{
				throw new UnsupportedLanguageException("No language metadata for " + languageCode);
			}

			StableCultureInfo parent = null;
			var baseLanguageCode = string.Empty;
			if (language.LanguageCode.Length > 0)
			{
				parent = await GetStableCultureInfoAsync(language.ParentLanguageCode ?? string.Empty);
				baseLanguageCode = IsKnownToDotNet(language.LanguageCode) ? language.LanguageCode : GetBaseLanguageCode(parent);
			}

			var result = new StableCultureInfo(language, parent, metadata, baseLanguageCode, language.EnglishName);
			return _stableCultureInfos.GetOrAdd(languageCode, result);
		}

		public async Task<StableCultureInfo[]> GetStableCultureInfosAsync(string[] languageCodes)
		{
			var res = new List<StableCultureInfo>();
			foreach (var code in languageCodes)
			{
				res.Add(await GetStableCultureInfoAsync(code));
			}
			return res.ToArray();
		}

		/// <summary>
		/// The number metadata of the language or of its nearest parent that has one; null if none has.
		/// </summary>
		public Task<NumberMetadata.NumberMetadata> GetNumberMetadataAsync(string languageCode)
		{
			return Helpers.WalkHierarchyAsync(async code =>
			{
				if (_caches.MumberMetadatas.TryGetValue(code, out var cached))
				{
					return cached;
				}
				var found = (await _service.GetNumberMetadataAsync(new[] { ToServiceCode(code) })).FirstOrDefault();
				return found == null ? null : _caches.MumberMetadatas.GetOrAdd(code, found);
			}, languageCode, GetParentLanguageCodeAsync);
		}

		public async Task<UnitDefinition.UnitDefinition[]> GetUnitDefinitionsAsync()
		{
			if (_caches.UnitDefinitions == null)
			{
				_caches.UnitDefinitions = await _service.GetUnitDefinitionsAsync();
			}
			return _caches.UnitDefinitions;
		}

		public async Task<UnitMetadata.UnitMetadata> GetUnitMetadataFromLabelAsync(string label, string languageCode)
		{
			return (await GetAllUnitMetadataFromLabelAsync(label, languageCode)).FirstOrDefault();
		}

		/// <summary>
		/// Every unit metadata of the language and its parents that has the label, nearest first.
		/// </summary>
		public async Task<List<UnitMetadata.UnitMetadata>> GetAllUnitMetadataFromLabelAsync(string label, string languageCode)
		{
			return (await GetAllUnitMetadataAsync(languageCode)).Where(x => x.HasLabel(label)).ToList();
		}

		/// <summary>
		/// The unit metadata of the language and of all its parents, nearest first.
		/// </summary>
		public async Task<List<UnitMetadata.UnitMetadata>> GetAllUnitMetadataAsync(string languageCode)
		{
			if (languageCode == null)
			{
				throw new ArgumentNullException(nameof(languageCode));
			}
			var res = new List<UnitMetadata.UnitMetadata>();
			var code = languageCode;
			for (int depth = 0; ; depth++)
			{
				var set = await GetOwnUnitMetadataSetAsync(code);
				if (set != null)
				{
					res.AddRange(set.UnitMetadataList);
				}
				if (code.Length == 0)
				{
					return res;
				}
				if (depth > 10)
				{
					throw new CultureMetadataException("Language parent path too long: " + languageCode);
				}
				code = await GetParentLanguageCodeAsync(code) ?? string.Empty;
			}
		}

		/// <summary>
		/// The unit metadata of the language or of its nearest parent that has some; empty if none has.
		/// </summary>
		public async Task<List<UnitMetadata.UnitMetadata>> GetUnitMetadataAsync(string languageCode)
		{
			var set = await Helpers.WalkHierarchyAsync(GetOwnUnitMetadataSetAsync, languageCode, GetParentLanguageCodeAsync);
			return set == null ? new List<UnitMetadata.UnitMetadata>() : set.UnitMetadataList.ToList();
		}

		public async Task<LabelValueSet> GetPreferredLabelValueSetAsync(string unitKey, string languageCode)
		{
			return (await GetUnitMetadataFromKeyAsync(unitKey, languageCode)).unitMetadata?.PreferredLabelValueSet;
		}

		/// <summary>
		/// The nearest unit metadata for the unit key, with the first label of its preferred set; both null if
		/// the language and its parents have none.
		/// </summary>
		public async Task<(UnitMetadata.UnitMetadata unitMetadata, string value)> GetUnitMetadataFromKeyAsync(string unitKey, string languageCode)
		{
			var unitMetadata = (await GetAllUnitMetadataAsync(languageCode)).FirstOrDefault(x => string.Equals(x.UnitKey, unitKey));
			return (unitMetadata, unitMetadata?.PreferredLabelValueSet?.Labels.FirstOrDefault());
		}

		/// <summary>
		/// Every known script without a code; else the script of the code (aliases such as "Hant" included),
		/// or none.
		/// </summary>
		public Task<IScriptDetails[]> GetScriptDetailsAsync(string scriptCode = null)
		{
			if (scriptCode == null)
			{
				return Task.FromResult(ScriptMetadata.Instance.GetEntries().Distinct().Cast<IScriptDetails>().ToArray());
			}
			var entry = ScriptMetadata.Instance.GetEntryFromCode(scriptCode);
			return Task.FromResult(entry == null ? new IScriptDetails[0] : new IScriptDetails[] { entry });
		}

		private async Task LoadAllLanguagesAsync()
		{
			if (_caches.AllLanguagesRetrieved)
			{
				return;
			}
			var all = await _service.GetLanguagesAsync();
			lock (_caches.LanguagesLocker)
			{
				foreach (var l in all)
				{
					Cache(l);
				}
				_caches.AllLanguagesRetrieved = true;
			}
		}

		private static LanguageBase[] Filter(IEnumerable<LanguageBase> languages, bool ignoreMachineCultures, bool excludeDeprecated)
		{
			return languages.Where(x => x != null
					&& !(ignoreMachineCultures && x.IsMachineCulture)
					&& !(excludeDeprecated && x.IsDeprecated))
				.OrderBy(x => x.LanguageCode, StringComparer.OrdinalIgnoreCase)
				.ToArray();
		}

		/// <summary>
		/// The cached language of the service's answer, created on first sight; call under LanguagesLocker.
		/// </summary>
		private LanguageBase Cache(LanguageAndVariants found)
		{
			var data = found.LanguageData;
			var code = FromServiceCode(data.LanguageCode);
			if (_caches.Languages.TryGetValue(code, out var cached) && cached != null)
			{
				return cached;
			}
			var language = new LanguageBase(this)
			{
				LanguageCode = code,
				EnglishName = data.EnglishName,
				IsNeutral = data.IsNeutral,
				Direction = data.Direction,
				ParentLanguageCode = data.ParentLanguageCode,
				DefaultSpecificLanguageCode = data.DefaultSpecificLanguageCode,
				Script = data.Script,
				SupportedProducts = data.SupportedProducts,
				LanguageGroup = data.LanguageGroup,
				IsDeprecated = data.IsDeprecated,
				Aliases = data.Aliases,
				IsMachineCulture = data.IsMachineCulture,
				_regionalVariantCodes = found.RegionSpecificLanguageCodes
			};
			_caches.Languages[code] = language;
			return language;
		}

		private async Task<string> GetParentLanguageCodeAsync(string languageCode)
		{
			if (string.IsNullOrEmpty(languageCode))
			{
				return null;
			}
			var language = await GetLanguageAsync(languageCode);
			if (language == null)
			{
				throw new UnsupportedLanguageException("Unsupported language " + languageCode);
			}
			return language.ParentLanguageCode;
		}

		/// <summary>
		/// The unit metadata set the service holds for exactly this language, or null.
		/// </summary>
		private async Task<UnitMetadataSet> GetOwnUnitMetadataSetAsync(string languageCode)
		{
			if (_caches.UnitMetadataSets.TryGetValue(languageCode, out var cached))
			{
				return cached.UnitMetadataList.Count == 0 ? null : cached;
			}
			var found = await _service.GetUnitMetadataAsync(new[] { ToServiceCode(languageCode) });
			var set = new UnitMetadataSet
			{
				LanguageCode = languageCode,
				UnitMetadataList = found.Values.SelectMany(x => x).ToList()
			};
			set = _caches.UnitMetadataSets.GetOrAdd(languageCode, set);
			return set.UnitMetadataList.Count == 0 ? null : set;
		}

		private static string GetBaseLanguageCode(CultureInfo parent)
		{
			while (parent != null && parent.Name.Length > 0 && !IsKnownToDotNet(parent.Name))
			{
				parent = parent.Parent;
			}
			return parent?.Name ?? string.Empty;
		}

		private static bool IsKnownToDotNet(string name)
		{
			try
			{
				CultureInfo.GetCultureInfo(name);
				return true;
			}
			catch (CultureNotFoundException)
			{
				return false;
			}
		}

		private static string ToServiceCode(string languageCode)
		{
			return languageCode.Length == 0 ? Helpers.InvariantCulturePseudoCode : languageCode;
		}

		private static string FromServiceCode(string languageCode)
		{
			return string.Equals(languageCode, Helpers.InvariantCulturePseudoCode, StringComparison.OrdinalIgnoreCase) ? string.Empty : languageCode;
		}
	}
}
