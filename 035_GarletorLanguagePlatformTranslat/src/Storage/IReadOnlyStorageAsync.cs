using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    /// <summary>
    /// Read contract for TM storage. It derives from IDisposable, so whoever creates an instance
    /// must dispose it. The alignment read contract and the write contract both build on it.
    /// </summary>
    internal interface IReadOnlyStorageAsync : IDisposable
    {
        /// <summary>
        /// The logging members are synchronous, unlike the Task-returning queries, so they can be
        /// called without awaiting around a unit of work.
        /// </summary>
        void BeginLogging(DbLoggingLevel dbLoggingLevel);
        void EndLogging();
        void FlushLog();

        /// <summary>
        /// These read-only flags let callers choose a path before calling a member. For example,
        /// test DeleteTmRequiresEmptyTm before deleting a TM that still holds TUs.
        /// </summary>
        bool IsInMemoryStorage { get; }
        bool DeleteTmRequiresEmptyTm { get; }

        /// <summary>
        /// Takes no TM id, so the count is not scoped to a single TM.
        /// </summary>
        Task<int> GetResourcesWriteCountAsync();

        /// <summary>
        /// Synchronous and scoped to a Container rather than a TM id, so it acts on everything that
        /// container holds.
        /// </summary>
        void ClearFuzzyCache(Container container);

        bool IsReadOnly { get; }


        #region TransvectionStorage

        // Called by indexes to do the necessary pokes and shakes on the
        // storage level TU in order to get the complete source and target segments.
        void DeserializeTuSegments(TranslationUnit storageTu, LanguagePlatform.TranslationMemory.TranslationUnit tu,
                                   CultureCode sourceCulture, CultureCode targetCulture);

        // Called by indexes to do the necessary pokes and shakes on the
        // storage level TU in order to store all segments (source, target,
        // and context sequences).
        void SerializeTuSegments(LanguagePlatform.TranslationMemory.TranslationUnit tu, TranslationUnit storageTu);

        /// <summary>
        /// The first overload pages through duplicates starting from the pair (lastHash, lastTuId),
        /// in either direction. The second looks up explicit source and target hash lists with no
        /// paging and no field definitions.
        /// </summary>
        Task<List<TranslationUnit>> DuplicateSearchAsync(FieldDefinitions fd, int tmId, long lastHash, int lastTuId, int count, bool forward, bool targetSegments);
        Task<List<TranslationUnit>> DuplicateSearchAsync(int tmId, List<long> sourceHashes, List<long> targetHashes);

        /// <summary>
        /// tuIds is a HashSet, so duplicate ids cannot be passed. An empty set asks for no TUs.
        /// </summary>
        Task<List<TranslationUnit>> GetFullTusByIdsAsync(FieldDefinitions fd, int tmId, HashSet<int> tuIds);

        /// <summary>
        /// This overload takes no FieldDefinitions, maxHits or needAttribs, unlike the documented
        /// overload below. Pick it only when those are not needed.
        /// </summary>
        Task<List<TranslationUnit>> ExactSearchAsync(int tmId, List<long> sourceHashes, FilterExpression filter);

        /// <summary>
        /// Retrieves the header parts of the TUs for the given hashes and hardfilter and
        /// return them in TranslationUnit objects. Technically, the segment data bytes are 
        /// retrieved too, but are not expanded to segment objects for the source or
        /// target segments. Those are provided by the indexes.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="sourceHashes"></param>
        /// <param name="maxHits"></param>
        /// <param name="hardFilter"></param>
        /// <returns></returns>
        Task<List<TranslationUnit>> ExactSearchAsync(FieldDefinitions fd, int tmId, List<long> sourceHashes, int maxHits, FilterExpression hardFilter, bool needAttribs);

        /// <summary>
        ///  Retrieves the header parts of the TUs for the given hashes and hardfilter and
        ///  return them in TranslationUnit objects. Technically, the segment data bytes are 
        ///  retrieved too, but are not expanded to segment objects for the source or
        ///  target segments. Those are provided by the indexes.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="minFragmentLength"></param>
        /// <param name="minSigWords"></param>
        /// <param name="maxHits"></param>
        /// <param name="fragmentHashes"></param>
        /// <param name="tuHashes"></param>
        /// <param name="hardFilter"></param>
        /// <returns></returns>
        Task<List<TranslationUnit>> SubsegmentSearchAsync(FieldDefinitions fd, int tmId,
                                                List<long> fragmentHashes,
                                                byte minFragmentLength, byte minSigWords,
                                                int maxHits, Dictionary<int, HashSet<long>> hashesPerTu,
                                                FilterExpression hardFilter, bool needAttribs);

        /// <summary>
        /// Retrieves the header parts of the TUs for the guven features and others parameters and 
        /// returns them in TranslationUnit objects. Technically, the segment data bytes are 
        /// retrieved too, but are not expanded to segment objects for the source or
        /// target segments. Those are provided by the indexes.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="features"></param>
        /// <param name="minScore"></param>
        /// <param name="maxHits"></param>
        /// <param name="hardFilter"></param>
        /// <param name="isConcordance"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        Task<Dictionary<int, List<TranslationUnit>>> FuzzySearchAsync(int tmId, 
                                                            Dictionary<int, List<int>> features,
                                                            int minScore, int maxHits,
                                                            FilterExpression hardFilter, bool isConcordance, FuzzyIndexes index);

        /// <summary>
        /// Check if the reindexing is required on a TM with the current tokenization signature hash (based on tokenization properties).
        /// If no TUs are found, returns 0.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="currentSignatureHash"></param>
        /// <returns></returns>
        Task<int> GetTuCountForReindexAsync(int tmId, long currentSignatureHash);
        /// <summary>
        /// currentSigHash is nullable, so duplicate hashes can be requested without a tokenization
        /// signature hash.
        /// </summary>
        Task<List<int[]>> GetDuplicateSegmentHashesAsync(int tmId, bool target, long? currentSigHash);

        /// <summary>
        /// Retrieve TUs for reindexing with current tokenization signature hash.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="startAfter"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        Task<List<TranslationUnit>> GetTusForReindexAsync(int tmId, int startAfter, int count, long currentSigHash);
        #endregion

        /// <summary>
        /// Queries the underlying storage schema and return the list of attribute declarations.
        /// </summary>
        /// <param name="tmId"></param>
        /// <returns></returns>
        Task<List<AttributeDeclaration>> GetAttributesAsync(int tmId);

        /// <summary>
        /// Dumps a section of the TUs in the storage. The exact sampling algorithm is up
        /// to the storage implementation. Theoretically, a consumer may call dump-tus
        /// several times with the same parameters and receive different TUs each time.
        /// </summary>
        /// <param name="tmId">The id of the TM to sample.</param>
        /// <param name="fd"></param>
        /// <param name="skipTus">The TUs to skip as returned in previous calls.</param>
        /// <param name="startAfter">The id of the TU (tmid, key) to start after</param>
        /// <param name="forward"> the search direction</param>
        /// <param name="count">The desired number of TUs to return.</param>
        /// <param name="idContextMatch"></param>
        /// <param name="includeContextContent"></param>
        /// <param name="sourceCulture"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        Task<List<TranslationUnit>> GetTusAsync(FieldDefinitions fd,
            int tmId, int startAfter, int count, bool forward, bool idContextMatch, bool includeContextContent,
            TextContextMatchType textContextMatchType, CultureCode sourceCulture, CultureCode targetCulture);

        /// <summary>
        /// Each tuple carries a TU id and two long values. Unlike the paged overload above, this
        /// one has no startAfter, count, direction or cultures.
        /// </summary>
        Task<List<TranslationUnit>> GetTusAsync(FieldDefinitions fd, int tmId, List<Tuple<int, long,long>> tuAndHash, bool idContextMatch);

        /// <summary>
        /// Returns TUs based on a filter.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="filter"></param>
        /// <param name="fd"></param>
        /// <param name="startAfter"></param>
        /// <param name="count"></param>
        /// <param name="idContextMatch"></param>
        /// <param name="includeContextContent"></param>
        /// <param name="forward"></param>
        /// <param name="sourceCulture"></param>
        /// <param name="targetCulture"></param>
        /// <returns></returns>
        Task<List<TranslationUnit>> GetTusFilteredAsync(FieldDefinitions fd,
            int tmId, FilterExpression filter, int startAfter, int count,
            bool forward, bool idContextMatch, bool includeContextContent,
            TextContextMatchType textContextMatchType, CultureCode sourceCulture, CultureCode targetCulture);

        /// <summary>
        /// Returns a TU based on a TU Id
        /// </summary>
        /// <param name="fd"></param>
        /// <param name="tmId"></param>
        /// <param name="key"></param>
        /// <param name="idContextMatch"></param>
        /// <returns></returns>
        Task<TranslationUnit> GetTuAsync(FieldDefinitions fd, int tmId, int key, bool idContextMatch);

        /// <summary>
        /// Check if the reindexing is required on a TM with current tokenization signature hash.
        /// Can return false, true or null (no data in the database).
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="currentSignatureHash"></param>
        /// <returns></returns>
        Task<bool?> GetReindexRequiredAsync(int tmId, long currentSignatureHash);

        /// <summary>
        /// Find the attribute declaration row with the given TM id and attribute name
        /// and return a new AttributeDeclaration object that contains all information
        /// from that row.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        Task<AttributeDeclaration> GetAttributeAsync(int tmId, string name);

        /// <summary>
        /// Return the AttributeDeclaration identified by the internal attribute ID or null
        /// if not found.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<AttributeDeclaration> GetAttributeAsync(int tmId, int id);

        /// <summary>
        /// Query the parameters table and return the value for the given parameter name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        Task<string> GetParameterAsync(string name);

        /// <summary>
        /// Query the parameters table and return the value for the given parameter name in the context of the given TM.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        Task<string> GetParameterAsync(int tmId, string parameter);

        /// <summary>
        /// Return the value for the given picklist ID or an empty string if not found.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        Task<PickValue> GetPicklistValueAsync(int tmId, int key);

        /// <summary>
        /// Retrieve and return all resource headers from the storage or empty list if none.
        /// </summary>
        /// <param name="includeData"></param>
        /// <returns></returns>
        Task<List<Resource>> GetResourcesAsync(bool includeData);
        /// <summary>
        /// Same as the overload above but restricted to one TM. The overload above takes no TM id
        /// and so spans all TMs.
        /// </summary>
        Task<List<Resource>> GetResourcesAsync(int tmId, bool includeData);

        /// <summary>
        /// key here is a resource key, not a TM id. includeData decides whether the resource data
        /// is loaded along with the header.
        /// </summary>
        Task<Resource> GetResourceAsync(int key, bool includeData);

        /// <summary>
        /// Retrieve and return the TM with the given name or null if not found.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        Task<TranslationMemory> GetTmAsync(string name);

        /// <summary>
        /// Retrieve and return the TM with the given ID or null if not found.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<TranslationMemory> GetTmAsync(int id);

        /// <summary>
        /// Retrieve and return all TM headers from the storage or empty list if none.
        /// </summary>
        /// <returns></returns>
        Task<List<TranslationMemory>> GetTmsAsync();
        /// <summary>
        /// Retrieve and return all TM headers from the storage with the specified resource attached or
        /// empty list if there are none.
        /// </summary>
        /// <param name="resourceId"></param>
        /// <returns></returns>
        Task<List<TranslationMemory>> GetTMsByResourceIdAsync(int resourceId);

        /// <summary>
        /// Return the TU count for the given TM with empty TM's count as 0.
        /// </summary>
        /// <param name="tmId"></param>
        /// <returns></returns>
        Task<int> GetTuCountAsync(int tmId);

        /// <summary>
        /// Retrieves the TUs Ids for a given TM.
        /// </summary>
        /// <param name="tmId"></param>
        /// <param name="startAfter">The TU id ("key")</param>
        /// <param name="forward"></param>
        /// <param name="count"></param>
        /// <returns>a list of TU ids (keys) in the tm</returns>
        Task<List<PersistentObjectToken>> GetTuIdsAsync(int tmId, int startAfter, int count, bool forward);

        /// <summary>
        /// Takes no TM id, so the value is one per storage, not one per TM.
        /// </summary>
        Task<string> GetVersionAsync();

        /// <summary>
        /// Lets callers check for a schema before calling CreateSchemaAsync or DropSchemaAsync on
        /// the write contract.
        /// </summary>
        Task<bool> SchemaExistsAsync();
    }
}
