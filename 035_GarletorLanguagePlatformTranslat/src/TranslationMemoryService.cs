using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;
using Segment = Garletor.LanguagePlatform.Core.Segment;
using TranslationUnit = Garletor.LanguagePlatform.TranslationMemory.TranslationUnit;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// The translation memory service, in process: each call opens a call context on the
	/// container's storage, does its work through the context's resource manager and, when it
	/// wrote, commits. A call that fails writes nothing.
	/// </summary>
	public class TranslationMemoryService : ITranslationMemoryService
	{
		private readonly AnnotatedTmManager _atmManager = new AnnotatedTmManager();
		private readonly ICultureMetadataManager _cultureMetadataManager;

		public TranslationMemoryService()
			: this(LanguageRegistryApi.Instance.CultureMetadataManager)
		{
		}

		public TranslationMemoryService(ICultureMetadataManager cultureMetadataManager)
		{
			_cultureMetadataManager = cultureMetadataManager;
		}

		private T Read<T>(Container container, string method, Func<ReadOnlyCallContext, Task<T>> work)
		{
			return LegacyAsyncHelpers.WrapAsyncCode(async () =>
			{
				using (ReadOnlyCallContext context = new ReadOnlyCallContext(container, null, _atmManager, null, method, DbLoggingLevel.none, _cultureMetadataManager))
					return await work(context);
			});
		}

		private T Write<T>(Container container, string method, Func<CallContext, Task<T>> work)
		{
			return LegacyAsyncHelpers.WrapAsyncCode(async () =>
			{
				using (CallContext context = new CallContext(container, null, _atmManager, null, method, DbLoggingLevel.none, _cultureMetadataManager))
				{
					T result = await work(context);
					context.Complete();
					return result;
				}
			});
		}

		public ServerInfo QueryServerInfo(Container container)
		{
			return Read(container, nameof(QueryServerInfo), async c =>
				new ServerInfo(ServerInfo.ServerStatus.Running, "OK") { Version = await c.ReadOnlyStorage.GetVersionAsync() });
		}

		public PersistentObjectToken CreateTranslationMemory(Container container, TranslationMemorySetup setup)
		{
			return Write(container, nameof(CreateTranslationMemory), c => c.ResourceManager.CreateTranslationMemoryAsync(setup));
		}

		public TranslationMemorySetup GetTranslationMemoryFromId(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetTranslationMemoryFromId), c => c.ReadOnlyResourceManager.GetTranslationMemorySetupAsync(tmId));
		}

		/// <summary>
		/// What the container lets its caller do with the memory: for a file-based memory that keeps passwords, the
		/// level of the container's password (none for a wrong one); full access otherwise.
		/// </summary>
		/// <summary>
		/// The language resources kept with the memory (abbreviations, ordinal followers, variables, segmentation
		/// rules …), with their data where asked.
		/// </summary>
		public LanguageResource[] GetTranslationMemoryLanguageResources(Container container, PersistentObjectToken tmId, bool includeData)
		{
			return Read(container, nameof(GetTranslationMemoryLanguageResources), async c => (await c.ReadOnlyStorage.GetResourcesAsync(tmId.Id, includeData))
				.Select(r => new LanguageResource { ResourceId = new PersistentObjectToken(r.Id, r.Guid), Type = r.Type, CultureName = r.Language, Data = r.Data })
				.ToArray());
		}

		/// <summary>
		/// Keeps a language resource in the container; it serves the memories it is assigned to.
		/// </summary>
		public PersistentObjectToken CreateLanguageResource(Container container, LanguageResource resource)
		{
			return Write(container, nameof(CreateLanguageResource), async c =>
			{
				Storage.Resource stored = new Storage.Resource(0, Guid.NewGuid(), resource.Type, resource.CultureName, resource.Data);
				if (!await c.Storage.AddResourceAsync(stored))
					throw new LanguagePlatformException(ErrorCode.StorageError);
				return new PersistentObjectToken(stored.Id, stored.Guid);
			});
		}

		public bool AssignLanguageResourceToTranslationMemory(Container container, PersistentObjectToken resourceId, PersistentObjectToken tmId)
		{
			return Write(container, nameof(AssignLanguageResourceToTranslationMemory), c => c.Storage.AttachTmResourceAsync(tmId.Id, resourceId.Id));
		}

		/// <summary>
		/// Writes a language resource's data again.
		/// </summary>
		public bool UpdateLanguageResource(Container container, LanguageResource resource)
		{
			return Write(container, nameof(UpdateLanguageResource), c => c.Storage.UpdateResourceAsync(
				new Storage.Resource(resource.ResourceId.Id, resource.ResourceId.Guid, resource.Type, resource.CultureName, resource.Data)));
		}

		/// <summary>
		/// Takes a language resource from the memory and out of the container.
		/// </summary>
		public bool DeleteLanguageResource(Container container, PersistentObjectToken resourceId, PersistentObjectToken tmId)
		{
			return Write(container, nameof(DeleteLanguageResource), async c =>
				await c.Storage.DetachTmResourceAsync(tmId.Id, resourceId.Id) & await c.Storage.DeleteResourceAsync(resourceId.Id));
		}

		public Permission GetPermissions(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetPermissions), c => Task.FromResult(c.GetPermissions(tmId)));
		}

		/// <summary>
		/// Sets or (with an empty password) takes away the password of a permission level of a file-based memory.
		/// </summary>
		public bool SetPassword(Container container, PersistentObjectToken tmId, Permission level, string password)
		{
			return Write(container, nameof(SetPassword), async c =>
			{
				await ((SqliteStorage)c.Storage).SetPasswordAsync(tmId, level, password);
				return true;
			});
		}

		/// <summary>
		/// Whether a file-based memory keeps a password for the permission level.
		/// </summary>
		public bool HasPassword(Container container, PersistentObjectToken tmId, Permission level)
		{
			return Read(container, nameof(HasPassword), c => Task.FromResult(((SqliteStorage)c.ReadOnlyStorage).HasPassword(tmId, level)));
		}

		public TranslationMemorySetup GetTranslationMemoryFromName(Container container, string name)
		{
			return Read(container, nameof(GetTranslationMemoryFromName), c => c.ReadOnlyResourceManager.GetTranslationMemorySetupAsync(name));
		}

		public bool ChangeTranslationMemory(Container container, TranslationMemorySetup setup)
		{
			return Write(container, nameof(ChangeTranslationMemory), c => c.ResourceManager.ChangeTranslationMemoryAsync(setup));
		}

		public bool DeleteTranslationMemory(Container container, PersistentObjectToken tmId)
		{
			return Write(container, nameof(DeleteTranslationMemory), c => c.ResourceManager.DeleteTranslationMemoryAsync(tmId));
		}

		public int GetTuCount(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetTuCount), c => c.ReadOnlyResourceManager.GetTuCountAsync(tmId));
		}

		/// <summary>
		/// Whether units of the memory were indexed with other tokenization settings than it has now; null when its
		/// storage can't tell.
		/// </summary>
		public bool? GetReindexRequired(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetReindexRequired), c => c.ReadOnlyResourceManager.GetReindexRequiredAsync(tmId));
		}

		/// <summary>How many units of the memory were indexed with other tokenization settings than it has now.</summary>
		public int GetTuCountForReindex(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetTuCountForReindex), c => c.ReadOnlyResourceManager.GetTuCountForReindexAsync(tmId));
		}

		/// <summary>Whether the memory aligns its units' fragments, and how.</summary>
		public TranslationMemory.FGASupport GetFGASupport(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetFGASupport), c => c.ReadOnlyResourceManager.GetFGASupportAsync(tmId));
		}

		public bool SetFGASupport(Container container, PersistentObjectToken tmId, TranslationMemory.FGASupport support)
		{
			return Write(container, nameof(SetFGASupport), c => c.ResourceManager.SetFGASupportAsync(tmId, support));
		}

		public ImportResult AddTranslationUnit(Container container, PersistentObjectToken tmId, TranslationUnit tu, ImportSettings settings)
		{
			return AddTranslationUnits(container, tmId, new[] { tu }, settings)[0];
		}

		public ImportResult[] AddTranslationUnits(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, ImportSettings settings)
		{
			return AddTranslationUnitsMasked(container, tmId, tus, settings, null);
		}

		public ImportResult[] AddTranslationUnitsMasked(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, ImportSettings settings, bool[] mask)
		{
			return Write(container, nameof(AddTranslationUnitsMasked), c => c.ResourceManager.AddTranslationUnitsAsync(tmId, tus, settings, mask));
		}

		/// <summary>
		/// Like adding; the previous translation hashes are those of the document's earlier
		/// translations, which adding the units replaces in any case.
		/// </summary>
		public ImportResult[] AddOrUpdateTranslationUnits(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings)
		{
			return AddTranslationUnitsMasked(container, tmId, tus, settings, null);
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			return AddTranslationUnitsMasked(container, tmId, tus, settings, mask);
		}

		public ImportResult UpdateTranslationUnit(Container container, PersistentObjectToken tmId, TranslationUnit tu)
		{
			return UpdateTranslationUnitsMasked(container, tmId, new[] { tu }, null)[0];
		}

		public ImportResult[] UpdateTranslationUnits(Container container, PersistentObjectToken tmId, TranslationUnit[] tus)
		{
			return UpdateTranslationUnitsMasked(container, tmId, tus, null);
		}

		public ImportResult[] UpdateTranslationUnitsMasked(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, bool[] mask)
		{
			return Write(container, nameof(UpdateTranslationUnitsMasked), c => c.ResourceManager.UpdateTranslationUnitsAsync(tmId, tus, mask));
		}

		public TranslationUnit GetTranslationUnit(Container container, PersistentObjectToken tmId, PersistentObjectToken tuId)
		{
			return Read(container, nameof(GetTranslationUnit), c => c.ReadOnlyResourceManager.GetTranslationUnitAsync(tmId, tuId));
		}

		public TranslationUnit[] GetTranslationUnits(Container container, PersistentObjectToken tmId, ref RegularIterator iter)
		{
			RegularIterator it = iter;
			TranslationUnit[] result = Read(container, nameof(GetTranslationUnits), async c => (await c.ReadOnlyResourceManager.GetTranslationUnitsAsync(tmId, it)).ToArray());
			iter = it;
			return result;
		}

		public TranslationUnit[] GetDuplicateTranslationUnits(Container container, PersistentObjectToken tmId, ref DuplicateIterator iter)
		{
			DuplicateIterator it = iter;
			TranslationUnit[] result = Read(container, nameof(GetDuplicateTranslationUnits), async c => (await c.ReadOnlyResourceManager.GetDuplicateTranslationUnitsAsync(tmId, it, false)).ToArray());
			iter = it;
			return result;
		}

		public bool DeleteTranslationUnit(Container container, PersistentObjectToken tmId, PersistentObjectToken tuId)
		{
			return DeleteTranslationUnits(container, tmId, new[] { tuId }) == 1;
		}

		public int DeleteTranslationUnits(Container container, PersistentObjectToken tmId, PersistentObjectToken[] tuIds)
		{
			return Write(container, nameof(DeleteTranslationUnits), c => c.ResourceManager.DeleteTranslationUnitsAsync(tmId, tuIds));
		}

		public int DeleteTranslationUnitsWithIterator(Container container, PersistentObjectToken tmId, ref RegularIterator iter)
		{
			RegularIterator it = iter;
			int result = Write(container, nameof(DeleteTranslationUnitsWithIterator), c => c.ResourceManager.DeleteTranslationUnitsAsync(tmId, it));
			iter = it;
			return result;
		}

		public int DeleteAllTranslationUnits(Container container, PersistentObjectToken tmId)
		{
			return Write(container, nameof(DeleteAllTranslationUnits), c => c.ResourceManager.DeleteAllTranslationUnitsAsync(tmId));
		}

		public int EditTranslationUnits(Container container, PersistentObjectToken tmId, EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] tuIds)
		{
			return Write(container, nameof(EditTranslationUnits), async c =>
			{
				var tus = new System.Collections.Generic.List<TranslationUnit>();
				foreach (PersistentObjectToken id in tuIds)
				{
					TranslationUnit tu = await c.ResourceManager.GetTranslationUnitAsync(tmId, id);
					if (tu != null)
						tus.Add(tu);
				}
				return await c.ResourceManager.EditTranslationUnitsAsync(tmId, editScript, updateMode, tus);
			});
		}

		public int EditTranslationUnitsWithIterator(Container container, PersistentObjectToken tmId, EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iter)
		{
			RegularIterator it = iter;
			int result = Write(container, nameof(EditTranslationUnitsWithIterator), async c =>
				await c.ResourceManager.EditTranslationUnitsAsync(tmId, editScript, updateMode, await c.ResourceManager.GetTranslationUnitsAsync(tmId, it)));
			iter = it;
			return result;
		}

		/// <summary>
		/// The units of the iterator's next batch as the script would change them; nothing is stored.
		/// </summary>
		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(Container container, PersistentObjectToken tmId, EditScript editScript, ref RegularIterator iter)
		{
			RegularIterator it = iter;
			TranslationUnit[] result = Read(container, nameof(PreviewEditTranslationUnitsWithIterator), async c =>
				(await c.ReadOnlyResourceManager.GetTranslationUnitsAsync(tmId, it)).Where(editScript.Apply).ToArray());
			iter = it;
			return result;
		}

		public bool ReindexTranslationUnits(Container container, PersistentObjectToken tmId, ref RegularIterator iter)
		{
			RegularIterator it = iter;
			bool result = Write(container, nameof(ReindexTranslationUnits), c => c.ResourceManager.ReindexTranslationUnitsAsync(tmId, it));
			iter = it;
			return result;
		}

		public bool ApplyFieldsToTranslationUnit(Container container, PersistentObjectToken tmId, FieldValues values, bool overwrite, PersistentObjectToken tuId)
		{
			return ApplyFieldsToTranslationUnits(container, tmId, values, overwrite, new[] { tuId }) == 1;
		}

		public int ApplyFieldsToTranslationUnits(Container container, PersistentObjectToken tmId, FieldValues values, bool overwrite, PersistentObjectToken[] tuIds)
		{
			return Write(container, nameof(ApplyFieldsToTranslationUnits), c => c.ResourceManager.ApplyFieldsToTranslationUnitsAsync(tmId, values, overwrite, tuIds));
		}

		public SearchResults SearchSegment(Container container, PersistentObjectToken tmId, SearchSettings settings, Segment segment)
		{
			return Read(container, nameof(SearchSegment), c => c.ReadOnlyResourceManager.SearchSegmentAsync(tmId, settings, segment));
		}

		public SearchResults[] SearchSegmentsMasked(Container container, PersistentObjectToken tmId, SearchSettings settings, Segment[] segments, bool[] mask)
		{
			return Read(container, nameof(SearchSegmentsMasked), async c =>
			{
				SearchResults[] results = new SearchResults[segments.Length];
				for (int i = 0; i < segments.Length; i++)
				{
					if (mask == null || i >= mask.Length || mask[i])
						results[i] = await c.ReadOnlyResourceManager.SearchSegmentAsync(tmId, settings, segments[i]);
				}
				return results;
			});
		}

		/// <summary>
		/// Searches plain text, as a segment in the memory's source language (the target language
		/// for a target concordance search).
		/// </summary>
		public SearchResults SearchText(Container container, PersistentObjectToken tmId, SearchSettings settings, string segment)
		{
			return Read(container, nameof(SearchText), async c =>
			{
				TranslationMemorySetup setup = await c.ReadOnlyResourceManager.GetTranslationMemorySetupAsync(tmId);
				if (setup == null)
					throw new LanguagePlatformException(ErrorCode.TMNotFound, tmId.ToString());
				Segment s = new Segment(settings.Mode == SearchMode.TargetConcordanceSearch ? setup.LanguageDirection.TargetCulture : setup.LanguageDirection.SourceCulture);
				s.Add(segment);
				return await c.ReadOnlyResourceManager.SearchSegmentAsync(tmId, settings, s);
			});
		}

		public SearchResults SearchTranslationUnit(Container container, PersistentObjectToken tmId, SearchSettings settings, TranslationUnit tu)
		{
			return SearchSegment(container, tmId, settings, tu.SourceSegment);
		}

		public SearchResults[] SearchTranslationUnitsMasked(Container container, PersistentObjectToken tmId, SearchSettings settings, TranslationUnit[] tus, bool[] mask)
		{
			return SearchSegmentsMasked(container, tmId, settings, tus.Select(t => t.SourceSegment).ToArray(), mask);
		}

		public void RecomputeStatistics(Container container, PersistentObjectToken tmId)
		{
			Write(container, nameof(RecomputeStatistics), async c =>
			{
				await c.Storage.RecomputeFrequenciesAsync(tmId.Id);
				return true;
			});
		}

		#region Translation model and fine-grained alignment

		/// <summary>
		/// The model a memory keeps of its own units, through the memory's storage; a storage that keeps none (the
		/// server's, whose models are the server's own) is refused.
		/// </summary>
		private ITranslationModelManager ModelManager(ReadOnlyCallContext context)
		{
			ITranslationModelStorage storage = context.ReadOnlyStorage as ITranslationModelStorage
				?? throw new TranslationMemoryException("The storage keeps no translation model: " + context.ReadOnlyStorage.GetType().Name);
			return new TranslationModelManager(storage, _cultureMetadataManager);
		}

		private static Task<TranslationModelDetails> ModelDetailsAsync(ReadOnlyCallContext context, PersistentObjectToken tmId)
		{
			return ((ITranslationModelStorage)context.ReadOnlyStorage).GetTranslationModelDetailsAsync(new StorageBasedTranslationModelId(tmId));
		}

		/// <summary>The memory's model: its languages, date (null before it is built) and the number of units it was built from.</summary>
		public TranslationModelDetails GetModelDetails(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetModelDetails), c => c.ReadOnlyStorage is ITranslationModelStorage
				? ModelDetailsAsync(c, tmId)
				: Task.FromResult<TranslationModelDetails>(null));
		}

		/// <summary>Whether a model can be built: the memory aligns fragments, keeps a model and has units.</summary>
		public bool CanBuildModel(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(CanBuildModel), async c => c.ReadOnlyStorage is ITranslationModelStorage
				&& await c.ReadOnlyAlignableStorage().GetPairCountAsync(tmId.Id) > 0);
		}

		/// <summary>
		/// Whether the model is due: it can be built and never was, or a tenth as many units as it was built from or more
		/// were added since.
		/// </summary>
		public bool ShouldBuildModel(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(ShouldBuildModel), async c =>
			{
				if (!(c.ReadOnlyStorage is ITranslationModelStorage) || await c.ReadOnlyAlignableStorage().GetPairCountAsync(tmId.Id) == 0)
					return false;
				TranslationModelDetails details = await ModelDetailsAsync(c, tmId);
				return details?.ModelDate == null
					|| await c.ReadOnlyAlignableStorage().GetPostdatedTranslationUnitCountAsync(tmId.Id, details.ModelDate.Value) * 10 >= Math.Max(details.SampleCount, 1);
			});
		}

		/// <summary>
		/// Builds the memory's model from its units in place of the one it had and makes it the memory's aligner; false
		/// when <paramref name="progress"/> cancelled it, which leaves the memory as it was.
		/// </summary>
		public bool BuildModel(Container container, PersistentObjectToken tmId, Action<TranslationModelProgressEventArgs> progress)
		{
			return Write(container, nameof(BuildModel), async c =>
			{
				StorageBasedTranslationModelId modelId = new StorageBasedTranslationModelId(tmId);
				int pairCount = await c.ReadOnlyAlignableStorage().GetPairCountAsync(tmId.Id);
				IAlignableCorpus corpus = await c.AlignableCorpusManager.GetAlignableCorpusAsync(c.GetAlignableCorpusId(tmId));
				if (!await ModelManager(c).BuildModelAsync(modelId, corpus, pairCount, progress))
					return false;
				await ((IAlignableStorageAsync)c.Storage).SetAlignerDefinitionAsync(tmId.Id, new AlignerDefinition(AlignerType.ChiSquared, modelId));
				return true;
			});
		}

		/// <summary>The memory's aligner; null while it aligns no fragments or has no model.</summary>
		public AlignerDefinition GetAlignerDefinition(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetAlignerDefinition), c => c.ReadOnlyAlignableStorage().GetAlignerDefinitionAsync(tmId.Id));
		}

		/// <summary>The units not aligned with the memory's model as it is now (none while it aligns no fragments).</summary>
		public int GetUnalignedCount(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetUnalignedCount), async c => await c.ReadOnlyAlignableStorage().GetUnalignedCountAsync(tmId.Id,
				c.ReadOnlyStorage is ITranslationModelStorage ? (await ModelDetailsAsync(c, tmId))?.ModelDate : null));
		}

		/// <summary>
		/// Aligns the units through the memory's model, giving each its alignment data and the model's date (the units
		/// are not stored); none when the memory has no aligner.
		/// </summary>
		public AlignResult[] AlignTranslationUnits(Container container, PersistentObjectToken tmId, TranslationUnit[] tus)
		{
			return Read(container, nameof(AlignTranslationUnits), async c =>
			{
				AlignerDefinition aligner = await c.ReadOnlyAlignableStorage().GetAlignerDefinitionAsync(tmId.Id);
				if (aligner == null || aligner.IsModelFree)
					return new AlignResult[0];
				AnnotatedTranslationMemory atm = await c.GetAnnotatedTranslationMemory(tmId);
				DateTime? modelDate = (await ModelDetailsAsync(c, tmId))?.ModelDate;
				List<AlignResult> results = new List<AlignResult>();
				ITranslationModelManager manager = ModelManager(c);
				foreach (TranslationUnit tu in tus)
				{
					await atm.SourceTools.EnsureTokenizedSegmentAsync(tu.SourceSegment);
					await atm.TargetTools.EnsureTokenizedSegmentAsync(tu.TargetSegment);
					LiftAlignedSpanPairSet alignment = await manager.AlignAsync(aligner.ModelId, tu.SourceSegment, tu.TargetSegment);
					tu.AlignmentData = alignment.ToBytes();
					tu.AlignModelDate = modelDate;
					results.Add(alignment.Pairs.Count > 0 ? AlignResult.Aligned : AlignResult.NotAligned);
				}
				return results.ToArray();
			});
		}

		/// <summary>
		/// Aligns the memory's next units after the iterator's position (all, those not aligned, or those not aligned
		/// or added again since) through its model and stores their alignment data; false when there were none left, or
		/// the memory has no aligner.
		/// </summary>
		public bool AlignTranslationUnits(Container container, PersistentObjectToken tmId, bool unalignedOnly, bool unalignedOrPostdated, ref RegularIterator iter)
		{
			RegularIterator it = iter;
			bool result = Write(container, nameof(AlignTranslationUnits), async c =>
			{
				AlignerDefinition aligner = await c.ReadOnlyAlignableStorage().GetAlignerDefinitionAsync(tmId.Id);
				if (aligner == null || aligner.IsModelFree)
					return false;
				List<TranslationUnit> tus = await c.ReadOnlyResourceManager.GetTusForAlignment(tmId, it, unalignedOnly, unalignedOrPostdated);
				if (tus.Count == 0)
					return false;
				DateTime? modelDate = (await ModelDetailsAsync(c, tmId))?.ModelDate;
				List<TuAlignmentDataInternal> data = new List<TuAlignmentDataInternal>();
				ITranslationModelManager manager = ModelManager(c);
				foreach (TranslationUnit tu in tus)
				{
					LiftAlignedSpanPairSet alignment = await manager.AlignAsync(aligner.ModelId, tu.SourceSegment, tu.TargetSegment);
					data.Add(new TuAlignmentDataInternal
					{
						tuId = tu.ResourceId,
						alignmentData = alignment.ToBytes(),
						alignModelDate = modelDate,
						insertDate = tu.InsertDate ?? DateTime.UtcNow
					});
				}
				await ((IAlignableStorageAsync)c.Storage).UpdateTuAlignmentDataAsync(data, tmId.Id);
				it.ProcessedTranslationUnits += tus.Count;
				return true;
			});
			iter = it;
			return result;
		}

		#endregion

		public FuzzyIndexTuningSettings GetFuzzyIndexTuningSettings(Container container, PersistentObjectToken tmId)
		{
			return Read(container, nameof(GetFuzzyIndexTuningSettings), async c =>
			{
				IReadOnlyStorageAsync s = c.ReadOnlyStorage;
				return new FuzzyIndexTuningSettings
				{
					MinScoreIncrease = await IntParameter(s, tmId, nameof(FuzzyIndexTuningSettings.MinScoreIncrease)),
					MinSearchVectorLengthSourceWordIndex = await IntParameter(s, tmId, nameof(FuzzyIndexTuningSettings.MinSearchVectorLengthSourceWordIndex)),
					MinSearchVectorLengthSourceCharIndex = await IntParameter(s, tmId, nameof(FuzzyIndexTuningSettings.MinSearchVectorLengthSourceCharIndex)),
					MinSearchVectorLengthTargetWordIndex = await IntParameter(s, tmId, nameof(FuzzyIndexTuningSettings.MinSearchVectorLengthTargetWordIndex)),
					MinSearchVectorLengthTargetCharIndex = await IntParameter(s, tmId, nameof(FuzzyIndexTuningSettings.MinSearchVectorLengthTargetCharIndex))
				};
			});
		}

		private static async Task<int> IntParameter(IReadOnlyStorageAsync storage, PersistentObjectToken tmId, string name)
		{
			string value = await storage.GetParameterAsync(tmId.Id, name);
			int result;
			return int.TryParse(value, out result) ? result : 0;
		}

		public void SetFuzzyIndexTuningSettings(Container container, PersistentObjectToken tmId, FuzzyIndexTuningSettings settings)
		{
			Write(container, nameof(SetFuzzyIndexTuningSettings), async c =>
			{
				await c.Storage.SetParameterAsync(tmId.Id, nameof(settings.MinScoreIncrease), settings.MinScoreIncrease.ToString());
				await c.Storage.SetParameterAsync(tmId.Id, nameof(settings.MinSearchVectorLengthSourceWordIndex), settings.MinSearchVectorLengthSourceWordIndex.ToString());
				await c.Storage.SetParameterAsync(tmId.Id, nameof(settings.MinSearchVectorLengthSourceCharIndex), settings.MinSearchVectorLengthSourceCharIndex.ToString());
				await c.Storage.SetParameterAsync(tmId.Id, nameof(settings.MinSearchVectorLengthTargetWordIndex), settings.MinSearchVectorLengthTargetWordIndex.ToString());
				await c.Storage.SetParameterAsync(tmId.Id, nameof(settings.MinSearchVectorLengthTargetCharIndex), settings.MinSearchVectorLengthTargetCharIndex.ToString());
				return true;
			});
		}

		/// <summary>
		/// Creates the translation memory schema in the container's database.
		/// </summary>
		public void CreateSchema(Container container)
		{
			Write(container, nameof(CreateSchema), async c =>
			{
				await c.Storage.CreateSchemaAsync(container);
				return true;
			});
		}

		public bool SchemaExists(Container container)
		{
			return Read(container, nameof(SchemaExists), c => c.ReadOnlyStorage.SchemaExistsAsync());
		}

		/// <summary>
		/// Drops every translation memory and the schema of the container's database.
		/// </summary>
		public void DropSchema(Container container)
		{
			Write(container, nameof(DropSchema), async c =>
			{
				await c.Storage.DropSchemaAsync();
				return true;
			});
		}
	}
}
