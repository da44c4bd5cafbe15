using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory on a translation memory server, named by a URI of a scheme that begins with "sdltm.http"
	/// followed by the server's address, with the memory's organization path and name in its query. What the
	/// signed-in user may do in it is the server's to say. Every call goes to the server through the
	/// <see cref="TranslationProviderServer"/> the memory was opened from; changed properties are kept until
	/// <see cref="Save"/>.
	/// </summary>
	public class ServerBasedTranslationMemory : ITranslationMemory, IAdvancedContextTranslationMemory
	{
		private const string ServerBasedTranslationMemorySchemePrefix = "sdltm.http";
		private const string OrganizationPathParameter = "orgPath";
		private const string NameParameter = "tmName";

		private FieldDefinitions _fieldDefinitions;
		private LanguageResourceBundleCollection _languageResourceBundles;
		private ProviderStatusInfo _statusInfo = new ProviderStatusInfo(true, null);
		private bool? _isReadOnly;
		private ServerBasedTranslationMemoryLanguageDirectionCollection _languageDirections;
		private bool _isNew;

		/// <summary>
		/// A new memory for the server: it has its unique id at once, and is created on the server by the first
		/// <see cref="Save"/>, in the organization its <see cref="ParentResourceGroupPath"/> names.
		/// </summary>
		public ServerBasedTranslationMemory(TranslationProviderServer translationProviderServer)
			: this(translationProviderServer, new TranslationMemoryEntity { UniqueId = Guid.NewGuid(), LanguageDirections = new ItemCollection<LanguageDirectionEntity>() })
		{
			_isNew = true;
		}

		internal ServerBasedTranslationMemory(TranslationProviderServer translationProviderServer, TranslationMemoryEntity entity)
		{
			TranslationProviderServer = translationProviderServer ?? throw new ArgumentNullException(nameof(translationProviderServer));
			Entity = entity ?? throw new ArgumentNullException(nameof(entity));
		}

		public static bool IsServerBasedTranslationMemory(Uri uri)
		{
			return uri != null && uri.Scheme.StartsWith(ServerBasedTranslationMemorySchemePrefix, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The URI of the memory at <paramref name="path"/> (its organization's path, a slash and its name) on the
		/// server at <paramref name="serverUri"/>.
		/// </summary>
		public static Uri GetServerBasedTranslationMemoryUri(Uri serverUri, string path)
		{
			int separator = path.LastIndexOf('/');
			string organizationPath = separator <= 0 ? "/" : path.Substring(0, separator);
			string name = path.Substring(separator + 1);
			return new Uri("sdltm." + serverUri.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/?" + OrganizationPathParameter + "="
				+ Uri.EscapeDataString(organizationPath) + "&" + NameParameter + "=" + Uri.EscapeDataString(name));
		}

		/// <summary>
		/// The path of the memory a server-based memory's URI names: its organization's path, a slash and its name.
		/// </summary>
		public static string GetServerBasedTranslationMemoryPath(Uri uri)
		{
			if (!IsServerBasedTranslationMemory(uri))
				throw new ArgumentException("Not a server-based translation memory URI: " + uri, nameof(uri));
			var query = HttpUtility.ParseQueryString(uri.Query);
			string organizationPath = query[OrganizationPathParameter] ?? "/";
			return organizationPath.TrimEnd('/') + "/" + query[NameParameter];
		}

		/// <summary>The server the memory is on, and the client its calls go through.</summary>
		public TranslationProviderServer TranslationProviderServer { get; }

		internal TranslationMemoryEntity Entity { get; private set; }

		public Guid Id => Entity.UniqueId ?? Guid.Empty;

		/// <summary>The path of the organization the memory belongs to.</summary>
		public string ParentResourceGroupPath
		{
			get => Entity.ParentResourceGroupPath;
			set => Entity.ParentResourceGroupPath = value;
		}

		/// <summary>
		/// The resource group that owns the memory, as the server gives it; null when the server gives none.
		/// </summary>
		public Guid? OwnerId => Entity.OwnerId == Guid.Empty ? null : Entity.OwnerId;

		/// <summary>The container on the server that holds the memory's data.</summary>
		public TranslationMemoryContainer Container
		{
			get => Entity.Container?.Entity == null ? null : new TranslationMemoryContainer(TranslationProviderServer, Entity.Container.Entity);
			set => Entity.Container = value == null ? null : new ItemReference<ContainerEntity> { Entity = value.Entity };
		}

		/// <summary>Whether the memory is a project's memory rather than a main memory.</summary>
		public bool IsProjectTranslationMemory
		{
			get => Entity.IsProjectTranslationMemory;
			set => Entity.IsProjectTranslationMemory = value;
		}

		/// <summary>The server's fields template the memory takes its fields from; null when it has none.</summary>
		public ServerBasedFieldsTemplate FieldsTemplate
		{
			get => Entity.FieldGroupTemplate?.ForeignKey?.Value == null ? null : new ServerBasedFieldsTemplate(TranslationProviderServer) { Reference = Entity.FieldGroupTemplate };
			set
			{
				Entity.FieldGroupTemplate = value?.Reference;
				_fieldDefinitions = null;
			}
		}

		/// <summary>
		/// The server's language resources template the memory takes its language resources from; null when it has none.
		/// </summary>
		public ServerBasedLanguageResourcesTemplate LanguageResourcesTemplate
		{
			get => Entity.LanguageResourceTemplate?.ForeignKey?.Value == null ? null : new ServerBasedLanguageResourcesTemplate(TranslationProviderServer) { Reference = Entity.LanguageResourceTemplate };
			set
			{
				Entity.LanguageResourceTemplate = value?.Reference;
				_languageResourceBundles = null;
			}
		}

		public Uri Uri => GetServerBasedTranslationMemoryUri(TranslationProviderServer.Uri, (ParentResourceGroupPath ?? string.Empty).TrimEnd('/') + "/" + Name);

		public ProviderStatusInfo StatusInfo => _statusInfo;

		/// <summary>
		/// Reads the memory from the server again; the status tells whether that worked, and why not.
		/// </summary>
		public void RefreshStatusInfo()
		{
			try
			{
				Entity = TranslationProviderServer.Service.GetTranslationMemoryByUniqueId(Id, new string[0]) ?? Entity;
				_languageDirections = null;
				_statusInfo = new ProviderStatusInfo(true, null);
			}
			catch (Exception e)
			{
				_statusInfo = new ProviderStatusInfo(false, e.Message);
			}
		}

		public string Name
		{
			get => Entity.Name;
			set => Entity.Name = value;
		}

		public string Description
		{
			get => Entity.Description;
			set => Entity.Description = value;
		}

		public string Copyright
		{
			get => Entity.Copyright;
			set => Entity.Copyright = value;
		}

		public DateTime CreationDate => Entity.CreationDate ?? DateTime.MinValue;

		/// <summary>The server does not tell who created a memory: null.</summary>
		public string CreationUserName => null;

		/// <summary>The fields of the memory's field template, read from the server when first asked for.</summary>
		public FieldDefinitions FieldDefinitions
		{
			get
			{
				if (_fieldDefinitions == null)
				{
					Guid? templateId = Entity.FieldGroupTemplate?.ForeignKey?.Value as Guid?;
					FieldEntity[] fields = templateId.HasValue ? TranslationProviderServer.Service.GetFieldsByGroupId(templateId.Value) : new FieldEntity[0];
					_fieldDefinitions = new FieldDefinitions(fields.Select(ToField));
				}
				return _fieldDefinitions;
			}
		}

		public FuzzyIndexes FuzzyIndexes
		{
			get => Entity.FuzzyIndexes;
			set => Entity.FuzzyIndexes = value;
		}

		public BuiltinRecognizers Recognizers
		{
			get => Entity.Recognizers;
			set => Entity.Recognizers = value;
		}

		public TokenizerFlags TokenizerFlags
		{
			get => Entity.TokenizerFlags;
			set => Entity.TokenizerFlags = value;
		}

		public WordCountFlags WordCountFlags
		{
			get => Entity.WordCountFlags ?? WordCountFlags.BreakOnTag;
			set => Entity.WordCountFlags = value;
		}

		public TextContextMatchType TextContextMatchType
		{
			get => Entity.TextContextMatchType;
			set => Entity.TextContextMatchType = value;
		}

		public bool UsesIdContextMatching
		{
			get => Entity.UsesIdContextMatching;
			set => Entity.UsesIdContextMatching = value;
		}

		public bool UsesLegacyHashes => Entity.UsesLegacyHashes;

		/// <summary>
		/// A bundle for each language the memory's language resource template holds resources for, read from
		/// the server when first asked for.
		/// </summary>
		public LanguageResourceBundleCollection LanguageResourceBundles
		{
			get
			{
				if (_languageResourceBundles == null)
				{
					var bundles = new LanguageResourceBundleCollection();
					ItemIdentity templateId = Entity.LanguageResourceTemplate?.ForeignKey;
					if (templateId?.Value != null)
					{
						foreach (string cultureName in TranslationProviderServer.Service.GetLanguageResourcesByTemplateId(templateId)
							.Select(r => r.CultureName).Distinct(StringComparer.OrdinalIgnoreCase))
						{
							bundles.Add(new LanguageResourceBundle(cultureName));
						}
					}
					_languageResourceBundles = bundles;
				}
				return _languageResourceBundles;
			}
		}

		/// <summary>
		/// The memory's language directions; a direction added here is the memory's once it is saved.
		/// </summary>
		public ServerBasedTranslationMemoryLanguageDirectionCollection LanguageDirections =>
			_languageDirections ?? (_languageDirections = new ServerBasedTranslationMemoryLanguageDirectionCollection(this));

		public ReadOnlyCollection<LanguagePair> SupportedLanguageDirections =>
			new ReadOnlyCollection<LanguagePair>(LanguageDirections.Select(d => new LanguagePair(d.Entity.SourceCultureName, d.Entity.TargetCultureName)).ToList());

		ReadOnlyCollection<ITranslationMemoryLanguageDirection> ITranslationMemory.LanguageDirections =>
			new ReadOnlyCollection<ITranslationMemoryLanguageDirection>(LanguageDirections.Cast<ITranslationMemoryLanguageDirection>().ToList());

		public bool SupportsLanguageDirection(LanguagePair languageDirection)
		{
			return GetLanguageDirection(languageDirection) != null;
		}

		/// <summary>The memory's language direction from and to the pair's languages, else null.</summary>
		public ServerBasedTranslationMemoryLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
		{
			if (languageDirection == null)
				return null;
			return LanguageDirections.FirstOrDefault(d =>
				string.Equals(d.Entity.SourceCultureName, languageDirection.SourceCultureName, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(d.Entity.TargetCultureName, languageDirection.TargetCultureName, StringComparison.OrdinalIgnoreCase));
		}

		ITranslationMemoryLanguageDirection ITranslationMemory.GetLanguageDirection(LanguagePair languageDirection)
		{
			return GetLanguageDirection(languageDirection);
		}

		ITranslationProviderLanguageDirection ITranslationProvider.GetLanguageDirection(LanguagePair languageDirection)
		{
			return GetLanguageDirection(languageDirection);
		}

		public bool SupportsTaggedInput => true;

		public bool SupportsScoring => true;

		public bool SupportsSearchForTranslationUnits => true;

		public bool SupportsMultipleResults => true;

		public bool SupportsFilters => true;

		public bool SupportsPenalties => true;

		public bool SupportsStructureContext => true;

		public bool SupportsDocumentSearches => true;

		public bool SupportsUpdate => !IsReadOnly;

		public bool SupportsPlaceables => true;

		public bool SupportsTranslation => true;

		public bool SupportsFuzzySearch => true;

		public bool SupportsConcordanceSearch => true;

		public bool SupportsSourceConcordanceSearch => true;

		public bool SupportsTargetConcordanceSearch => true;

		public bool SupportsWordCounts => true;

		public TranslationMethod TranslationMethod => TranslationMethod.TranslationMemory;

		/// <summary>Whether the server refuses the signed-in user to write units; asked once.</summary>
		public bool IsReadOnly
		{
			get
			{
				if (!_isReadOnly.HasValue)
				{
					_isReadOnly = !HasPermission("tm.writetu");
				}
				return _isReadOnly.Value;
			}
		}

		/// <summary>
		/// True when the server grants the signed-in user the permission, such as "tm.view" or "tm.writetu".
		/// </summary>
		public bool HasPermission(string permission)
		{
			List<string> granted = TranslationProviderServer.Service.GetResourcePermissions(Id.ToString(), new[] { permission });
			return granted != null && granted.Contains(permission, StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>A server-based memory is named by its URI alone: it has no state of its own to keep.</summary>
		public string SerializeState()
		{
			return null;
		}

		public void LoadState(string translationProviderState)
		{
		}

		/// <summary>Writes the changed properties to the server; a new memory is created there.</summary>
		public void Save()
		{
			Entity = (_isNew
				? TranslationProviderServer.Service.CreateTranslationMemory(Entity, ParentResourceGroupPath)
				: TranslationProviderServer.Service.UpdateTranslationMemory(Entity)) ?? Entity;
			_isNew = false;
			_languageDirections = null;
		}

		public void Delete()
		{
			TranslationProviderServer.Service.DeleteTranslationMemory(Entity.Id);
		}

		/// <summary>
		/// Counts the units of the memory's language directions on the server against the count the server kept at
		/// the last recompute.
		/// </summary>
		public bool ShouldRecomputeFuzzyIndexStatistics()
		{
			return FuzzyIndexStatistics.ShouldRecompute(LanguageDirections.Sum(ld => ld.GetTranslationUnitCount()), Entity.LastRecomputeSize);
		}

		/// <summary>
		/// The server recomputes the statistics before it answers; <see cref="ScheduledRecomputeStatisticsOperation"/>
		/// has it done in its own time.
		/// </summary>
		public void RecomputeFuzzyIndexStatistics()
		{
			TranslationProviderServer.Service.RecomputeFuzzyIndexStatistics(Entity);
		}

		private static Field ToField(FieldEntity entity)
		{
			FieldValueType valueType = entity.ValueType ?? FieldValueType.Unknown;
			if (valueType != FieldValueType.SinglePicklist && valueType != FieldValueType.MultiplePicklist)
			{
				return new Field(entity.Name, valueType);
			}
			var field = new PicklistField(entity.Name, valueType);
			foreach (PicklistItemEntity item in entity.PickListItems ?? Enumerable.Empty<PicklistItemEntity>())
			{
				field.Picklist.Add(item.Name);
			}
			return field;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
