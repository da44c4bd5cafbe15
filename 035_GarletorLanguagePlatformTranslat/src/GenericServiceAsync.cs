/*
 * Declares the asynchronous contracts that the translation memory and translation model services
 * and their internal storage implement, plus an import-type enum. ITranslationMemoryServiceAsync
 * and ITranslationModelServiceAsync each extend a synchronous service interface, so an implementer
 * must provide both the synchronous members and these Task-returning ones. Most memory operations
 * take a Container together with a PersistentObjectToken for the memory. Model service calls use
 * TranslationModelId, while the internal model storage works on plain int model ids and pairs
 * synchronous Flush, commit and abort calls with asynchronous reads and writes. A filtering
 * strategy interface adds deletion of filtered units on top of a read-only strategy.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.FineGrainedAlignment.Model;
using Garletor.Core.Globalization;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Field = Garletor.LanguagePlatform.TranslationMemory.Field;
using EditScripts = Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using System.Threading.Tasks;
using System.Threading;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
    /// <summary>
    /// Task-returning counterpart of ITranslationMemoryService, with operations on fields,
    /// translation units, searches, language resources and schemas. Implementers must satisfy both
    /// interfaces, because it inherits the synchronous one.
    /// </summary>
    public interface ITranslationMemoryServiceAsync : ITranslationMemoryService
    {
        Task<PersistentObjectToken> AddFieldAsync(Container container, PersistentObjectToken tmId, Field field);
        Task<PersistentObjectToken[]> AddFieldsAsync(Container container, PersistentObjectToken tmId, FieldDefinitions fields);
        /// <summary>
        /// previousTranslationHashes is an int array passed alongside the units array, and the
        /// result is one ImportResult array for the whole call.
        /// </summary>
        Task<ImportResult[]> AddOrUpdateTranslationUnitsAsync(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings);
        /// <summary>
        /// The Masked variants add a bool[] mask next to the input array, and the same pattern
        /// recurs for search, update and add below.
        /// </summary>
        Task<ImportResult[]> AddOrUpdateTranslationUnitsMaskedAsync(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask);
        Task<int> DeleteTranslationUnitsAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken[] tuIds);
        Task<bool> DeleteTranslationUnitAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken tuId);
        Task<SearchResults> SearchTranslationUnitAsync(Container container, PersistentObjectToken tmId, SearchSettings settings, TranslationUnit tu);
        Task<SearchResults[]> SearchTranslationUnitsAsync(Container container, PersistentObjectToken tmId, SearchSettings settings, TranslationUnit[] tus);
        /// <summary>
        /// The batch search extends the masked search with a batchSize and an overwriteTranslation
        /// flag, and returns one SearchResults array.
        /// </summary>
        Task<SearchResults[]> 
            SearchTranslationUnitsBatchAsync(Container container, PersistentObjectToken tmId, SearchSettings settings, 
                        TranslationUnit[] tus, bool[] mask, int batchSize, bool overwriteTranslation);
        Task<SearchResults> SearchSegmentAsync(Container container, PersistentObjectToken tmId, SearchSettings settings, Segment segment);
        Task<SearchResults[]> SearchSegmentsAsync(Container container, PersistentObjectToken tmId, SearchSettings settings, Segment[] segments);
        Task<SearchResults> SearchTextAsync(Container container, PersistentObjectToken tmId, SearchSettings settings, string segment);
        Task<SearchResults[]> SearchTranslationUnitsMaskedAsync(Container container, PersistentObjectToken tmId, SearchSettings settings, TranslationUnit[] tus, bool[] mask);
        Task<SearchResults[]> SearchSegmentsMaskedAsync(Container container, PersistentObjectToken tmId, SearchSettings settings, Segment[] segments, bool[] mask);
        Task<TranslationMemorySetup> GetTranslationMemoryFromIdAsync(Container container, PersistentObjectToken tmId);
        /// <summary>
        /// Two ReindexTranslationUnitsAsync overloads exist. This one accepts a CancellationToken
        /// and an IProgress&lt;int&gt; and returns a plain Task, while the next one takes a
        /// RegularIterator and returns a bool.
        /// </summary>
        Task ReindexTranslationUnitsAsync(Container container, PersistentObjectToken tmId, CancellationToken token, IProgress<int> progress);
        Task<bool> ReindexTranslationUnitsAsync(Container container, PersistentObjectToken tmId, RegularIterator iter);
        Task<TranslationUnit[]> GetTranslationUnitsWithContextContentAsync(Container container, PersistentObjectToken tmId, RegularIterator iter);
        Task<ImportResult> AddOrUpdateTranslationUnitAsync(Container container, PersistentObjectToken tmId, TranslationUnit tu, int previousTranslationHash, ImportSettings settings);
        Task<ImportResult> UpdateTranslationUnitAsync(Container container, PersistentObjectToken tmId, TranslationUnit tu);
        Task<ImportResult[]> UpdateTranslationUnitsAsync(Container container, PersistentObjectToken tmId, TranslationUnit[] tus);

        Task<ImportResult[]> UpdateTranslationUnitsMaskedAsync(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, bool[] mask);

        /// <summary>
        /// Returns an IReadOnlyCollection of tokens rather than the List returned by the
        /// filter-based edit and delete methods.
        /// </summary>
        Task<IReadOnlyCollection<PersistentObjectToken>> EditTranslationUnitsSystemFieldsAsync(Container container, PersistentObjectToken tmId,
            RegularIterator iterator, SystemFieldsParameters systemFields);

        Task<int> EditTranslationUnitsWithIteratorAsync(Container container, PersistentObjectToken tmId, EditScripts.EditScript editScript,
            EditScripts.EditUpdateMode updateMode, RegularIterator iterator);
        Task<FieldDefinitions> GetFieldsAsync(Container container, PersistentObjectToken tmId);
        Task<PersistentObjectToken> CreateTranslationMemoryAsync(Container container, TranslationMemorySetup setup);
        Task<TranslationUnit> GetTranslationUnitAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken tuId);
        Task<TranslationUnit[]> GetTranslationUnitsAsync(Container container, PersistentObjectToken tmId, RegularIterator iter);
        /// <summary>
        /// targetSegments is a flag passed alongside the DuplicateIterator that controls how
        /// duplicates are looked up.
        /// </summary>
        Task<TranslationUnit[]> GetDuplicateTranslationUnitsAsync(Container container, PersistentObjectToken tmId, DuplicateIterator iterator, bool targetSegments);
        Task<List<PersistentObjectToken>> EditTranslationUnitsWithFilterAsync(Container container, PersistentObjectToken tmId, EditScripts.EditScript editScript,
            EditScripts.EditUpdateMode updateMode, RegularIterator iterator);

        /// <summary>
        /// Because [Obsolete] has no message or error flag, callers get a compiler warning rather
        /// than an error.
        /// </summary>
        [Obsolete]
        Task<TranslationUnit[]> PreviewEditTranslationUnitsWithIteratorAsync(Container container, PersistentObjectToken tmId, EditScripts.EditScript editScript,
            RegularIterator iterator);
        Task<FuzzyIndexTuningSettings> GetFuzzyIndexTuningSettingsAsync(Container container, PersistentObjectToken tmId);
        /// <summary>
        /// includeData appears on each language-resource getter and lets the caller say whether
        /// resource data is wanted along with the resource.
        /// </summary>
        Task<LanguageResource[]> GetLanguageResourcesAsync(Container container, bool includeData);
        Task<LanguageResource[]> GetTranslationMemoryLanguageResourcesAsync(Container container, PersistentObjectToken tmId, bool includeData);
        Task<PersistentObjectToken[]> GetTranslationMemoriesByLanguageResourceAsync(Container container, PersistentObjectToken resourceId);
        Task<LanguageResource> GetLanguageResourceAsync(Container container, PersistentObjectToken resourceId, bool includeData);
        Task<PersistentObjectToken> CreateLanguageResourceAsync(Container container, LanguageResource resource);
        Task<bool> DeleteLanguageResourceAsync(Container container, PersistentObjectToken resourceId);
        Task<bool> UpdateLanguageResourceAsync(Container container, LanguageResource resource);
        Task<bool> AssignLanguageResourceToTranslationMemoryAsync(Container container, PersistentObjectToken resourceId, PersistentObjectToken tmId);
        Task<bool> UnassignLanguageResourceFromTranslationMemoryAsync(Container container, PersistentObjectToken resourceId, PersistentObjectToken tmId);
        Task<bool> RenameFieldAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken fieldId, string newName);
        Task<bool> RenamePicklistValueAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken fieldId, string previousName, string newName);
        Task<bool> RemovePicklistValueAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken fieldId, string value);
        Task<PersistentObjectToken[]> AddPicklistValuesAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken fieldId, string[] values);
        Task<ImportResult> AddTranslationUnitAsync(Container container, PersistentObjectToken tmId, TranslationUnit tu, ImportSettings settings);
        Task<ImportResult[]> AddTranslationUnitsAsync(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, ImportSettings settings);

        Task<ImportResult[]> AddTranslationUnitsMaskedAsync(Container container, PersistentObjectToken tmId, TranslationUnit[] tus,
            ImportSettings settings, bool[] mask);

        Task<PersistentObjectToken> AddPicklistValueAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken fieldId, string value);
        Task<bool> RemoveFieldAsync(Container container, PersistentObjectToken tmId, PersistentObjectToken fieldId);
        Task<int> GetTuCountAsync(Container container, PersistentObjectToken tmId);
        Task<bool> DeleteTranslationMemorySchemaAsync(Container container, PersistentObjectToken tmId);
        /// <summary>
        /// Each tuple pairs an executedOperation name with an error string. The same shape is
        /// returned for the container-schema clean-up below.
        /// </summary>
        Task<IReadOnlyCollection<(string executedOperation, string error)>> GetExecutedOperationsToDeleteTranslationMemorySchemaAsync(
            Container container, PersistentObjectToken tmId);
        Task<bool> DeleteTranslationMemoryAsync(Container container, PersistentObjectToken tmId);
        /// <summary>
        /// This overload of ChangeTranslationMemoryAsync adds progress reporting through
        /// TranslationMemoryProgress and cancellation. The next overload takes only the setup.
        /// </summary>
        Task<bool> ChangeTranslationMemoryAsync(Container container, TranslationMemorySetup setup, IProgress<TranslationMemoryProgress> progress,
            CancellationToken cancellationToken);
        Task<bool> ChangeTranslationMemoryAsync(Container container, TranslationMemorySetup setup);
        Task<PersistentObjectToken> GetTranslationMemoryIdAsync(Container container, string name);
        Task<TranslationMemorySetup> GetTranslationMemoryFromNameAsync(Container container, string name);
        /// <summary>
        /// checkPermissions is passed through to the listing of all memory setups in the container.
        /// </summary>
        Task<TranslationMemorySetup[]> GetTranslationMemoriesAsync(Container container, bool checkPermissions);
        /// <summary>
        /// The plural form takes an array of unit ids and returns an int. The singular form after
        /// it takes one id and returns a bool.
        /// </summary>
        Task<int> ApplyFieldsToTranslationUnitsAsync(Container container, PersistentObjectToken tmId,
            FieldValues values, bool overwrite, PersistentObjectToken[] tuIds);
        Task<bool> ApplyFieldsToTranslationUnitAsync(Container container, PersistentObjectToken tmId,
            FieldValues values, bool overwrite, PersistentObjectToken tuId);
        Task<int> DeleteAllTranslationUnitsAsync(Container container, PersistentObjectToken tmId);
        Task<List<PersistentObjectToken>> DeleteTranslationUnitsWithFilterAsync(Container container, PersistentObjectToken tmId, RegularIterator iterator);
        Task<int> EditTranslationUnitsAsync(Container container, PersistentObjectToken tmId, EditScripts.EditScript editScript,
            EditScripts.EditUpdateMode updateMode, PersistentObjectToken[] tuIds);
        Task RecomputeStatisticsAsync(Container container, PersistentObjectToken tmId);
        Task<bool> SchemaExistsAsync(Container container);
        Task<bool> DropSchemaAsync(Container container);
        Task<bool> CleanContainerSchemaAsync(Container container);

        Task<IReadOnlyCollection<(string executedOperation, string error)>> GetExecutedOperationsToCleanContainerSchemaAsync(Container container);

        Task<bool> CreateSchemaAsync(Container container);
        Task SetFuzzyIndexTuningSettingsAsync(Container container, PersistentObjectToken tmId, FuzzyIndexTuningSettings settings);
        /// <summary>
        /// Records a lastSearch DateTime against a list of unit ids in one memory.
        /// </summary>
        Task AddorUpdateLastSearchAsync(Container container, PersistentObjectToken tmId, List<PersistentObjectToken> tuIds, DateTime lastSearch);
        /// <summary>
        /// Unlike the other members, this one takes no Container or memory id. It works on already
        /// merged results and per-memory TmSpecificSearchResults, together with a mask and a flag
        /// about using search-result targets for context.
        /// </summary>
        Task CrossTmCmCheck(TranslationUnit[] searchTus, SearchSettings settings, SearchResults[] mergedResults, List<TmSpecificSearchResults> tmSpecificSearchResults, bool[] mask, bool preferSearchResultTargetForContext);
        /// <summary>
        /// Takes two containers, a source and a destination, instead of the single container used
        /// elsewhere.
        /// </summary>
        Task PrepareContainerDataMigration(Container source, Container destination);
    }

    /// <summary>
    /// Declared as a service contract. Each operation carries [OperationContract] and a
    /// FaultContract naming FaultDescription, which declares the fault detail type the operation
    /// can return to clients.
    /// </summary>
    [ServiceContract]
    public interface ITranslationModelServiceAsync : ITranslationModelService
    {
        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task<bool> CreateTranslationModelContainerSchemaAsync(Container container);

        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task<bool> DropTranslationModelContainerSchemaAsync(Container container);

        /// <summary>
        /// Builds a model from a list of corpus tokens for one source culture and one target
        /// culture, and returns a TranslationModelId that the other operations take.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task<TranslationModelId> AddModelAsync(Container container, string name,
                                         List<PersistentObjectToken> corpora,
                                         CultureCode sourceCulture,
                                         CultureCode targetCulture);

        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task<bool> CanBuildModelAsync(Container container, TranslationModelId modelId);

        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task<TranslationModelDetails> GetModelDetailsAsync(Container container, TranslationModelId modelId);

        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task<bool> ShouldBuildModelAsync(Container container, TranslationModelId modelId);

        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task DeleteModelAsync(Container container, TranslationModelId modelId);

        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task ClearModelAsync(Container container, TranslationModelId modelId);

        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task BuildModelAsync(Container container, TranslationModelId translationModelId);

        [OperationContract]
        [FaultContract(typeof(FaultDescription))]
        Task<TranslationModelDetails[]> GetAllModelDetailsAsync(Container container);
    }

    /// <summary>
    /// With no explicit values, the members get their declared order: Add is 0, Update is 1 and
    /// PartialUpdate is 2. Reordering them changes any stored or cast integer values.
    /// </summary>
    public enum ImportType
    {
        Add,
        Update,
        PartialUpdate
    }

    /// <summary>
    /// Internal storage contract for translation models, addressed by int model id. It is
    /// IDisposable, and its synchronous Flush, CommitTransaction and AbortTransaction sit beside
    /// the asynchronous data operations.
    /// </summary>
    internal interface ITranslationModelStorageAsync : IDisposable
    {
        void Flush();
        void CommitTransaction();
        void AbortTransaction();
        bool IsFileBased();

        Task CreateTranslationModelContainerSchemaAsync();

        Task DropTranslationModelContainerSchemaAsync();

        Task WriteTranslationModelDataAsync(int modelId, IEnumerable<TranslationModelMatrixEntry> entries, bool isReversedMatrix);

        /// <summary>
        /// Paged read: it takes a startAfter position and a count, and returns the entries together
        /// with a resultCount in one tuple.
        /// </summary>
        Task<(List<TranslationModelMatrixEntry> entries, int resultCount)> ReadTranslationModelDataAsync(int modelId, int startAfter, int count, bool isReversedMatrix);

        /// <summary>
        /// Overload that reads matrix entries selected by sets of source and target keys instead of
        /// by page. isReversedMatrix is passed in the same way as in the paged read and in the
        /// write.
        /// </summary>
        Task<List<TranslationModelMatrixEntry>> ReadTranslationModelDataAsync(int modelId, HashSet<int> sourceKeys, HashSet<int> targetKeys, bool isReversedMatrix);

        Task DeleteTranslationModelAsync(int modelId);

        /// <summary>
        /// The same bool target parameter appears on vocab size, vocab load and vocab save, so all
        /// three address the same vocabulary when given the same value.
        /// </summary>
        Task<int> TotalVocabSizeAsync(int modelId, bool target);

        /// <summary>
        /// Returns the int id that the other storage members take, built from AlignableCorpusId
        /// values rather than the PersistentObjectToken corpora used by the service.
        /// </summary>
        Task<int> AddTranslationModelAsync(string name, List<AlignableCorpusId> corpusIds, CultureCode sourceCulture, CultureCode targetCulture);

        Task UpdateTranslationModelAsync(int modelId, string name, List<AlignableCorpusId> corpusIds);

        Task<TranslationModelDetail> GetTranslationModelDetailsAsync(int modelId);

        Task<IList<TranslationModelDetail>> GetAllTranslationModelDetailsAsync();

        Task ClearTranslationModelAsync(int modelId);

        /// <summary>
        /// tokensToLoad restricts which vocab entries are loaded for the model and side.
        /// </summary>
        Task<List<TranslationModelVocabEntry>> LoadTranslationModelVocabAsync(
                                                    int modelId,
                                                    bool target,
                                                    IEnumerable<string> tokensToLoad);

        Task SaveTranslationModelVocabAsync(int modelId, bool target, IEnumerable<TranslationModelVocabEntry> vocab);

        /// <summary>
        /// DateTime? lets the model date be absent. The getter can return null and the setter
        /// accepts null.
        /// </summary>
        Task<DateTime?> GetTranslationModelDateAsync(int modelId);
        Task SetTranslationModelDateAsync(int modelId, DateTime? dateTime);

        /// <summary>
        /// The sample count is stored per model id, with a getter and a matching setter.
        /// </summary>
        Task<int> GetSampleCountAsync(int modelId);

        Task SetSampleCountAsync(int modelId, int sampleCount);
    }

    /// <summary>
    /// Extends the read-only filtering strategy with deletion. DeleteTusFiltered takes the memory
    /// id, a RegularIterator and the storage-level TranslationMemory object, and returns the tokens
    /// it reports.
    /// </summary>
    internal interface ITranslationUnitFilteringStrategy : IReadOnlyTranslationUnitFilteringStrategy
    {
        Task<List<PersistentObjectToken>> DeleteTusFiltered(PersistentObjectToken tmId, RegularIterator iterator, Storage.TranslationMemory tm);
    }
}
