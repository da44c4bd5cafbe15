using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Segmentation;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory that this program opens itself, through the translation memory service, in
	/// the container that names it (a file for a file-based memory); it has one language direction.
	/// Its properties are those of the memory's setup: changes are kept until <see cref="Save"/>.
	/// </summary>
	public abstract class AbstractLocalTranslationMemory : ITranslationMemory, ISupportPlaceables
	{
		private readonly LocalTranslationMemoryLanguageDirection _languageDirection;
		private readonly LanguageResourceBundleCollection _languageResourceBundles = new LanguageResourceBundleCollection();

		protected AbstractLocalTranslationMemory(TranslationMemory.TranslationMemory translationMemory)
		{
			InternalTranslationMemory = translationMemory ?? throw new ArgumentNullException(nameof(translationMemory));
			_languageDirection = new LocalTranslationMemoryLanguageDirection(this);
			_languageResourceBundles.ResourceDataAccessor = new LanguageResourcesDataAccessor(GetLanguageResources);
		}

		/// <summary>The memory as the translation memory service holds it.</summary>
		protected internal TranslationMemory.TranslationMemory InternalTranslationMemory { get; }

		protected TranslationMemorySetup Setup => InternalTranslationMemory.Setup;

		public abstract Uri Uri { get; }

		public ProviderStatusInfo StatusInfo => InternalTranslationMemory.StatusInfo;

		public void RefreshStatusInfo()
		{
			InternalTranslationMemory.RefreshStatusInfo();
		}

		public string Name
		{
			get => Setup.Name;
			set => Setup.Name = value;
		}

		public string Description
		{
			get => Setup.Description;
			set => Setup.Description = value;
		}

		public string Copyright
		{
			get => Setup.Copyright;
			set => Setup.Copyright = value;
		}

		public DateTime CreationDate => Setup.CreationDate;

		public string CreationUserName => Setup.CreationUser;

		public FieldDefinitions FieldDefinitions => Setup.FieldDeclarations;

		public FuzzyIndexes FuzzyIndexes => Setup.FuzzyIndexes;

		public BuiltinRecognizers Recognizers
		{
			get => Setup.Recognizers;
			set => Setup.Recognizers = value;
		}

		public TokenizerFlags TokenizerFlags
		{
			get => Setup.TokenizerFlags;
			set => Setup.TokenizerFlags = value;
		}

		public WordCountFlags WordCountFlags
		{
			get => Setup.WordCountFlags;
			set => Setup.WordCountFlags = value;
		}

		public TextContextMatchType TextContextMatchType => Setup.TextContextMatchType;

		/// <summary>
		/// The memory's language resource bundles, with the lists it keeps (read when first asked for); the lists of its
		/// bundles are kept with the memory when it is saved.
		/// </summary>
		public LanguageResourceBundleCollection LanguageResourceBundles
		{
			get
			{
				if (!_bundlesRead)
				{
					_bundlesRead = true;
					foreach (TranslationMemoryImpl.LanguageResource resource in GetLanguageResources().Where(r => (IsList(r.Type) || r.Type == LanguageResourceType.NumbersSeparators
						|| r.Type == LanguageResourceType.MeasurementUnits || r.Type == LanguageResourceType.CurrencyFormats
						|| r.Type == LanguageResourceType.SegmentationRules)
						&& !string.IsNullOrEmpty(r.CultureName)))
					{
						LanguageResourceBundle bundle = _languageResourceBundles[new CultureCode(resource.CultureName)];
						if (bundle == null)
						{
							bundle = new LanguageResourceBundle(new CultureCode(resource.CultureName));
							_languageResourceBundles.Add(bundle);
						}
						try
						{
							if (resource.Type == LanguageResourceType.NumbersSeparators)
							{
								bundle.NumbersSeparators = NumberFSTEx.FromBinary(resource.Data).SeparatorCombinations;
							}
							else if (resource.Type == LanguageResourceType.MeasurementUnits)
							{
								bundle.MeasurementUnits = MeasureFSTEx.FromBinary(resource.Data).UnitDefinitions;
							}
							else if (resource.Type == LanguageResourceType.CurrencyFormats)
							{
								bundle.CurrencyFormats = CurrencyFSTEx.FromBinary(resource.Data).CurrencyFormats;
							}
							else if (resource.Type == LanguageResourceType.SegmentationRules)
							{
								using (var stream = new MemoryStream(resource.Data ?? new byte[0]))
								{
									bundle.SegmentationRules = (SegmentationRules)SegmentationRulesSerializer.ReadObject(stream);
								}
							}
							else
							{
								bundle[resource.Type] = Decode(resource.Type, resource.Data ?? new byte[0]);
							}
							_resourcesRead.Add(resource.ResourceId.Id);
						}
						catch (SerializationException)
						{
							// A resource in another form than this program writes is left as it is.
						}
					}
				}
				return _languageResourceBundles;
			}
		}

		private bool _bundlesRead;

		/// <summary>
		/// A bundle's segmentation rules are kept as their data contract's XML.
		/// </summary>
		private static readonly DataContractSerializer SegmentationRulesSerializer = new DataContractSerializer(typeof(SegmentationRules));

		private readonly HashSet<int> _resourcesRead = new HashSet<int>();

		private static bool IsList(LanguageResourceType type)
		{
			return LanguageResourceBundle.Lists.Any(list => list.Type == type);
		}

		private static bool IsWordList(LanguageResourceType type)
		{
			return type == LanguageResourceType.Abbreviations || type == LanguageResourceType.OrdinalFollowers || type == LanguageResourceType.Variables;
		}

		/// <summary>
		/// A word list is text, an entry a line (as the segmentor reads it); date and time patterns are the date/time
		/// recognizer's resource.
		/// </summary>
		private static byte[] Encode(LanguageResourceType type, List<string> list)
		{
			return IsWordList(type) ? Encoding.UTF8.GetBytes(string.Join("\n", list)) : new DateTimeFSTEx { Patterns = list }.ToBinary();
		}

		private static List<string> Decode(LanguageResourceType type, byte[] data)
		{
			return IsWordList(type)
				? Encoding.UTF8.GetString(data).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList()
				: DateTimeFSTEx.FromBinary(data).Patterns;
		}

		/// <summary>
		/// Keeps the lists, number separators, measurement units, currency formats and segmentation rules of the memory's bundles with the memory: written again, added or, where
		/// a bundle has none any more, taken away.
		/// </summary>
		private void SaveLists()
		{
			if (!_bundlesRead || !(InternalTranslationMemory.Service is TranslationMemoryImpl.TranslationMemoryService service))
			{
				return;
			}
			TranslationMemoryImpl.LanguageResource[] stored = GetLanguageResources();
			foreach (var list in LanguageResourceBundle.Lists)
			{
				SaveResources(service, stored, list.Type, bundle => bundle[list.Type] == null ? null : Encode(list.Type, bundle[list.Type]));
			}
			SaveResources(service, stored, LanguageResourceType.NumbersSeparators, bundle => bundle.NumbersSeparators == null ? null
				: new NumberFSTEx { SeparatorCombinations = bundle.NumbersSeparators }.ToBinary());
			SaveResources(service, stored, LanguageResourceType.MeasurementUnits, bundle => bundle.MeasurementUnits == null ? null
				: new MeasureFSTEx { UnitDefinitions = bundle.MeasurementUnits }.ToBinary());
			SaveResources(service, stored, LanguageResourceType.CurrencyFormats, bundle => bundle.CurrencyFormats == null ? null
				: new CurrencyFSTEx { CurrencyFormats = bundle.CurrencyFormats }.ToBinary());
			SaveResources(service, stored, LanguageResourceType.SegmentationRules, bundle =>
			{
				if (bundle.SegmentationRules == null)
				{
					return null;
				}
				using (var stream = new MemoryStream())
				{
					SegmentationRulesSerializer.WriteObject(stream, bundle.SegmentationRules);
					return stream.ToArray();
				}
			});
		}

		/// <summary>
		/// Writes again, adds or takes away the memory's resources of the type given that it read or wrote: a bundle's
		/// data (null where it has none).
		/// </summary>
		private void SaveResources(TranslationMemoryImpl.TranslationMemoryService service, TranslationMemoryImpl.LanguageResource[] stored,
			LanguageResourceType type, Func<LanguageResourceBundle, byte[]> data)
		{
			foreach (TranslationMemoryImpl.LanguageResource resource in stored.Where(r => r.Type == type && _resourcesRead.Contains(r.ResourceId.Id)))
			{
				LanguageResourceBundle bundle = _languageResourceBundles[new CultureCode(resource.CultureName)];
				resource.Data = bundle == null ? null : data(bundle);
				if (resource.Data == null)
				{
					service.DeleteLanguageResource(InternalTranslationMemory.Container, resource.ResourceId, Setup.ResourceId);
				}
				else
				{
					service.UpdateLanguageResource(InternalTranslationMemory.Container, resource);
				}
			}
			foreach (LanguageResourceBundle bundle in _languageResourceBundles.Where(b => data(b) != null
				&& !stored.Any(r => r.Type == type && string.Equals(r.CultureName, b.LanguageCode, StringComparison.OrdinalIgnoreCase))))
			{
				var resource = new TranslationMemoryImpl.LanguageResource { Type = type, CultureName = bundle.LanguageCode, Data = data(bundle) };
				PersistentObjectToken resourceId = service.CreateLanguageResource(InternalTranslationMemory.Container, resource);
				service.AssignLanguageResourceToTranslationMemory(InternalTranslationMemory.Container, resourceId, Setup.ResourceId);
				_resourcesRead.Add(resourceId.Id);
			}
		}

		/// <summary>
		/// The language resources kept with the memory (abbreviations, ordinal followers, variables, segmentation
		/// rules …), with their data; none where the memory's service keeps none.
		/// </summary>
		public TranslationMemoryImpl.LanguageResource[] GetLanguageResources()
		{
			return InternalTranslationMemory.Service is TranslationMemoryImpl.TranslationMemoryService service
				? service.GetTranslationMemoryLanguageResources(InternalTranslationMemory.Container, Setup.ResourceId, true)
				: new TranslationMemoryImpl.LanguageResource[0];
		}

		/// <summary>The memory's one language direction.</summary>
		public ITranslationMemoryLanguageDirection LanguageDirection => _languageDirection;

		public ReadOnlyCollection<ITranslationMemoryLanguageDirection> LanguageDirections =>
			new ReadOnlyCollection<ITranslationMemoryLanguageDirection>(new ITranslationMemoryLanguageDirection[] { _languageDirection });

		public ReadOnlyCollection<LanguagePair> SupportedLanguageDirections =>
			new ReadOnlyCollection<LanguagePair>(new[] { Setup.LanguageDirection });

		public bool SupportsLanguageDirection(LanguagePair languageDirection)
		{
			return languageDirection != null
				&& TranslationMemory.TranslationMemory.VerifyLanguageDirectionCompatibility(Setup.LanguageDirection, languageDirection);
		}

		/// <summary>The memory's language direction if it serves <paramref name="languageDirection"/>, else null.</summary>
		public ITranslationMemoryLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
		{
			return SupportsLanguageDirection(languageDirection) ? _languageDirection : null;
		}

		ITranslationProviderLanguageDirection ITranslationProvider.GetLanguageDirection(LanguagePair languageDirection)
		{
			return GetLanguageDirection(languageDirection);
		}

		public bool SupportsTaggedInput => InternalTranslationMemory.SupportsTaggedInput;

		public bool SupportsScoring => InternalTranslationMemory.SupportsScoring;

		public bool SupportsSearchForTranslationUnits => InternalTranslationMemory.SupportsSearchForTranslationUnits;

		public bool SupportsMultipleResults => InternalTranslationMemory.SupportsMultipleResults;

		public bool SupportsFilters => InternalTranslationMemory.SupportsFilters;

		public bool SupportsPenalties => InternalTranslationMemory.SupportsPenalties;

		public bool SupportsStructureContext => InternalTranslationMemory.SupportsStructureContext;

		public bool SupportsDocumentSearches => InternalTranslationMemory.SupportsDocumentSearches;

		public bool SupportsUpdate => InternalTranslationMemory.SupportsUpdate;

		public bool SupportsPlaceables => InternalTranslationMemory.SupportsPlaceables;

		public bool SupportsTranslation => InternalTranslationMemory.SupportsTranslation;

		public bool SupportsFuzzySearch => InternalTranslationMemory.SupportsFuzzySearch;

		public bool SupportsConcordanceSearch => InternalTranslationMemory.SupportsConcordanceSearch;

		public bool SupportsSourceConcordanceSearch => InternalTranslationMemory.SupportsSourceConcordanceSearch;

		public bool SupportsTargetConcordanceSearch => InternalTranslationMemory.SupportsTargetConcordanceSearch;

		public bool SupportsWordCounts => InternalTranslationMemory.SupportsWordCounts;

		public TranslationMethod TranslationMethod => InternalTranslationMemory.TranslationMethod;

		public virtual bool IsReadOnly => InternalTranslationMemory.IsReadOnly;

		/// <summary>
		/// A local memory grants what it was opened for (<see cref="GrantedPermission"/>): viewing, reading and
		/// exporting from read-only access, adding and changing units from read-write access (unless the memory is
		/// read-only), deleting, batch editing and re-indexing units from maintenance access, anything else from
		/// administrator access.
		/// </summary>
		public bool HasPermission(string permission)
		{
			Permission required = GetRequiredPermission(permission);
			return required <= GrantedPermission && (required == Permission.ReadOnly || !IsReadOnly);
		}

		/// <summary>The access the memory was opened with; full access unless the memory's container says less.</summary>
		protected virtual Permission GrantedPermission => Permission.Administrator;

		private static Permission GetRequiredPermission(string permission)
		{
			switch (permission)
			{
				case "tm.view":
				case "tm.readtu":
				case "tm.exporttu":
					return Permission.ReadOnly;
				case "tm.writetu":
				case "tm.importtu":
					return Permission.ReadWrite;
				case "tm.deletetu":
				case "tm.batchedittu":
				case "tm.batchdeletetu":
				case "tm.reindextu":
					return Permission.Maintenance;
				default:
					return Permission.Administrator;
			}
		}

		/// <summary>Refuses a call that needs a permission the memory does not grant.</summary>
		internal void DemandPermission(string permission)
		{
			if (!HasPermission(permission))
				throw new LanguagePlatformException(ErrorCode.AuthInsufficientPermissions, permission);
		}

		/// <summary>A local memory is named by its URI alone: it has no state of its own to keep.</summary>
		public string SerializeState()
		{
			return null;
		}

		public void LoadState(string translationProviderState)
		{
		}

		/// <summary>
		/// Asks the memory's service for the unit counts now and at the last recompute (the memory's own setup keeps
		/// unsaved changes and is not read again).
		/// </summary>
		public bool ShouldRecomputeFuzzyIndexStatistics()
		{
			TranslationMemorySetup current = InternalTranslationMemory.Service.GetTranslationMemoryFromId(InternalTranslationMemory.Container, Setup.ResourceId);
			return FuzzyIndexStatistics.ShouldRecompute(current.TuCount, current.LastRecomputeSize);
		}

		public void RecomputeFuzzyIndexStatistics()
		{
			InternalTranslationMemory.RecomputeStatistics();
		}

		public virtual void Save()
		{
			InternalTranslationMemory.UpdateSetup();
			SaveLists();
		}

		public void Delete()
		{
			InternalTranslationMemory.Delete();
		}
	}
}
