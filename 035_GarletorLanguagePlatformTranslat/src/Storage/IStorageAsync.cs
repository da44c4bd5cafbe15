using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    /// <summary>
    /// Write contract for TM storage. It extends the read contract, so one object serves reads and
    /// writes, and it inherits IDisposable.
    /// </summary>
    internal interface IStorageAsync : IReadOnlyStorageAsync
    {
        /// <summary>
        /// Flush and the transaction members are synchronous. Only the data operations return Task.
        /// </summary>
        void Flush();

        /// <summary>
        /// Pair each BeginTransaction with either CommitTransaction or AbortTransaction.
        /// </summary>
        void BeginTransaction();

        void CommitTransaction();

        void AbortTransaction();

        /// <summary>
        /// Both lists are passed by ref, so an implementation may replace them with new instances.
        /// Callers must reread their own variables after the call instead of keeping references to
        /// the old lists. The method is synchronous, unlike its neighbours.
        /// </summary>
        void AddDeduplicatedContextHashes(int tmId, ref System.Collections.Generic.List<int[]> tuIdsWithDupSourceHashes, ref System.Collections.Generic.List<int[]> tuIdsWithDupTargetHashes);

        /// <summary>
        /// Adds one declaration and reports only success as a bool. AddAttributesAsync below adds a
        /// batch and returns tokens instead.
        /// </summary>
        Task<bool> AddAttributeAsync(AttributeDeclaration attribute);

        /// <summary>
        /// Add new attributes.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        Task<List<PersistentObjectToken>> AddAttributesAsync(int tmId, List<AttributeDeclaration> attributes);

        /// <summary>
        /// Delete a TU
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="key"></param>
        /// <param name="textContextMatchType"></param>
        /// <param name="deleteOrphanContexts">If true, when deleting a TU also delete the orphan context hashes. 
        /// It's useful when deleting a TU.
        /// </param>
        /// <returns></returns>
        Task<bool> DeleteTuAsync(int tmId, PersistentObjectToken key, TextContextMatchType textContextMatchType, 
            bool deleteOrphanContexts = true);

        /// <param name="tmId"></param>
        /// <param name="keys"></param>
        /// <param name="textContextMatchType"></param>
        /// <param name="deleteOrphanContexts">If true, when deleting a TU also delete the orphan context hashes. 
        /// It's useful when deleting a TU.
        /// </param>
        /// <returns></returns>
        Task<List<PersistentObjectToken>> DeleteTusAsync(int tmId, List<PersistentObjectToken> keys, 
            TextContextMatchType textContextMatchType, bool deleteOrphanContexts = true);

        /// <summary>
        /// Save the given TU objects into the storage.
        /// </summary>
        /// <param name="batchTUs"></param>
        /// <param name="indexes"></param>
        /// <param name="tokenizationSignatureHash"></param>
        /// <returns></returns>
        Task<Dictionary<System.Guid, int>> AddTusAsync((TranslationUnit tu, ImportParameters importParameters)?[] batchTUs, FuzzyIndexes indexes, long tokenizationSignatureHash, int tmid);

        /// <summary>
        /// Returns no result, so no per-TU status comes back. A failure can surface only as a
        /// faulted task.
        /// </summary>
        Task UpdateTuIndicesAsync(List<TranslationUnit> tus, FuzzyIndexes indexes, long tokenizationSignatureHash, TextContextMatchType textContextMatchType);

        /// <summary>
        /// Update TU header
        /// </summary>
        /// <param name="tu"></param>
        /// <param name="rewriteAttributes"></param>
        /// <returns></returns>
        Task<bool> UpdateTuHeaderAsync(TranslationUnit tu, bool rewriteAttributes);

        /// <summary>
        /// Delete context hashes from ContextTUIds table which don't have any TU anymore
        /// Called with textContextMatchType as FuzzyLocations when import typed settings for "Iggnore context place holders" - format became true.
        /// Called with textContextMatchType as FuzzyLocationsAndText for other scenarios, like when update/delete a tu from the TM etc.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="textContextMatchType"></param>
        /// <returns></returns>
        Task<int> DeleteOrphanContextsAsync(int tmId, TextContextMatchType textContextMatchType);

        /// <summary>
        /// Update system fields for TUs.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="tuIds"></param>
        /// <param name="systemFields"></param>
        /// <returns>the list of edited-TU ids (keys) in the TM</returns>
        Task<IReadOnlyCollection<PersistentObjectToken>> EditTranslationUnitsSystemFieldsAsync(int tmId, IReadOnlyCollection<int> tuIds, SystemFieldsParameters systemFields);

        /// <summary>
        /// Store the resource header and data.
        /// </summary>
        /// <param name="resource"></param>
        /// <returns></returns>
        Task<bool> AddResourceAsync(Resource resource);

        /// <summary>
        /// CreateTmSchema below expects a TM that is already added and has an id, so this call must
        /// come before it.
        /// </summary>
        Task<bool> AddTmAsync(TranslationMemory tm);

        /// <summary>
        /// Creates TM schemas based on a TM object (in case it's already added and has an id)
        /// </summary>
        /// <param name="tm"></param>
        /// <returns></returns>
        Task CreateTmSchema(TranslationMemory tm);


        /// <summary>
        /// Update the values of a TM header.
        /// </summary>
        /// <param name="tm"></param>
        /// <returns></returns>
        Task<bool> UpdateTmAsync(TranslationMemory tm);

        /// <summary>
        /// Delete all the TM schemas.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        Task<bool> DeleteTmAsync(int key);

        /// <summary>
        /// Delete the TM table, the associated attribute tables, and the TM header from the storage.
        /// Returns non-empty container name and its associated schema name where the TM still exists. 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        Task<IReadOnlyCollection<(string, string)>> DeleteTmSchemaAsync(int key);

        /// <summary>
        /// Drop TM schemas that don't have TM tables inside.
        /// </summary>
        /// <returns>Remaining containers and schemas that contain a TM.</returns>
        Task<IReadOnlyCollection<(string, string)>> CleanupSchemaAsync();

        /// <summary>
        /// Rename the attribute in TM table and attribute table in its own schema.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="attributeKey"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        Task<bool> RenameAttributeAsync(int tmId, int attributeKey, string newName);

        /// <summary>
        ///  Delete an attribute declaration row. This drops any picklist values 
        ///  it may have been tied to, too.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        Task<bool> DeleteAttributeAsync(int tmId, int key);

        /// <summary>
        /// Inserts a new picklist value into the database. If the value
        /// already exists, returns the ID of the existing one and does not
        /// insert.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="attributeId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        Task<int> AddPicklistValueAsync(int tmId, int attributeId, PickValue value);

        /// <summary>
        /// Inserts multiple new picklist values into the database. If a value
        /// already exists, it doesn't insert.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        Task<List<PersistentObjectToken>> AddPicklistValuesAsync(int tmId, List<AttributeDeclaration> attributes);

        /// <summary>
        /// Rename a picklist value in the given table. The value must exist.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="attributeId"></param>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        Task<bool> RenamePicklistValueAsync(int tmId, int attributeId, string oldName, string newName);

        /// <summary>
        /// Delete a picklist value from the given table.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="attributeId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        Task<bool> DeletePicklistValueAsync(int tmId, int attributeId, string value);

        /// <summary>
        /// Add or update last search dates to the TU id (usagedates table).
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="tuIds"></param>
        /// <param name="lastSearch"></param>
        Task AddorUpdateLastSearchAsync(int tmId, HashSet<int> tuIds, System.DateTime lastSearch);


        /// <summary>
        /// Attach a resource to the given TM.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="resourceId"></param>
        /// <returns></returns>
        Task<bool> AttachTmResourceAsync(int tmId, int resourceId);

        /// <summary>
        /// Create new schema. Uses default container.
        /// </summary>
        /// <returns></returns>
        Task CreateSchemaAsync();

        /// <summary>
        /// Create new schema with provided container name.
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        Task CreateSchemaAsync(Container container);

        /// <summary>
        /// Delete all attributes for a list of TU ids, a single TM for OpenExchange.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="tuIds"></param>
        /// <returns>The list of updated tu ids.</returns>
        Task<HashSet<int>> DeleteAllAttributesValuesAsync(int tmId, HashSet<int> tuIds);

        /// <summary>
        /// Delete attribute values for a list of TU ids, a single TM for OpenExchange.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="tuIds"></param>
        /// <param name="attributeIds"></param>
        /// <returns>The list of updated tu ids.</returns>
        Task<HashSet<int>> DeleteAttributesValuesAsync(int tmId, HashSet<int> tuIds, List<int> attributeIds);

        /// <summary>
        /// Remove a resource and all attached annotates from the database
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        Task<bool> DeleteResourceAsync(int key);

        /// <summary>
        /// Deletes TUs based on a filter.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="filter"></param>
        /// <param name="startAfter"></param>
        /// <param name="count"></param>
        /// <param name="forward"></param>
        /// <param name="textContextMatchType"></param>
        /// <param name="deleteOrphanContexts">If true, when deleting a TU also delete the orphan context hashes. 
        /// It's useful when deleting a TU.</param>
        /// <returns></returns>
        Task<List<PersistentObjectToken>> DeleteTusFilteredAsync(int tmId,
            FilterExpression filter, int startAfter, int count,
            bool forward, TextContextMatchType textContextMatchType, bool deleteOrphanContexts = true);

        /// <summary>
        /// Detach a resource from the given TM.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="resourceId"></param>
        /// <returns></returns>
        Task<bool> DetachTmResourceAsync(int tmId, int resourceId);

        /// <summary>
        /// Takes no container, unlike CreateSchemaAsync(Container). SchemaExistsAsync on the read
        /// contract can be checked first.
        /// </summary>
        Task DropSchemaAsync();

        /// <summary>
        /// Scoped by TM id only, with no TU list, so it covers the whole TM.
        /// </summary>
        Task RecomputeFrequenciesAsync(int tmId);

        /// <summary>
        /// Rename an attribute for a list of TU ids in the given attribute table, a single TM for OpenExchange without values.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="tuIds"></param>
        /// <param name="fromAttributeId"></param>
        /// <param name="toAttributeId"></param>
        /// <param name="type"></param>
        /// <returns>The list of updated tu ids.</returns>
        Task<HashSet<int>> RenameAttributesAsync(int tmId, HashSet<int> tuIds, int fromAttributeId, int toAttributeId, int type);

        /// <summary>
        /// Rename an attribute with value mapping for a list of TU ids, a single TM for OpenExchange.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="tuIds"></param>
        /// <param name="fromAttributeId"></param>
        /// <param name="toAttributeId"></param>
        /// <param name="valueIdMap"></param>
        /// <returns>The list of updated tu ids.</returns>
        Task<HashSet<int>> RenameAttributesComplexAsync(int tmId, HashSet<int> tuIds, int fromAttributeId, int toAttributeId, Dictionary<int, int> valueIdMap);


        /// <summary>
        /// Set a parameter value in the parameters table
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        Task SetParameterAsync(string name, string value);

        /// <summary>
        /// Set a parameter value in the parameters table in the context of the given TM.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="parameter"></param>
        /// <param name="value"></param>
        Task SetParameterAsync(int tmId, string parameter, string value);

        /// <summary>
        /// Update the values of string, int or datetime attribute for a list of TU ids, a single TM for OpenExchange need ImportAttribute merge value to update(into the parameter MultipleValues.Data).
        /// </summary>
        /// <param name="tuIds"></param>
        /// <param name="type"></param>
        /// <param name="mode"></param>
        /// <param name="attribId"></param>
        /// <param name="attributeValue"></param>
        /// <returns>The list of updated tu ids.</returns>
        Task<HashSet<int>> UpdateAttributeValuesAsync(int tmId, HashSet<int> tuIds, FieldValueType type, int mode, int attribId, StorageAttributeValue attributeValue, FieldDefinitions fd);

        /// <summary>
        /// Update the values of picklist attribute for a list of TU ids, a single TM for OpenExchange.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="tuIds"></param>
        /// <param name="type"></param>
        /// <param name="mode"></param>
        /// <param name="attribId"></param>
        /// <param name="values"></param>
        /// <param name="fd"></param>
        /// <returns>The list of updated tu ids.</returns>
        Task<HashSet<int>> UpdateComplexAttributeValuesAsync(int tmId, HashSet<int> tuIds, FieldValueType type, int mode, int attribId, List<string> values, FieldDefinitions fd);

        /// <summary>
        /// Update a resource with new data.
        /// </summary>
        /// <param name="resource"></param>
        /// <returns></returns>
        Task<bool> UpdateResourceAsync(Resource resource);
    }
}
