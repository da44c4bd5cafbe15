using System;
using System.Collections.Generic;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for managing translation memories within the TM Service.
    /// </summary>
    public interface IRestClientTranslationMemory
    {
        /// <summary>
        /// Gets a page of translation memories that match the specified query.
        /// </summary>
        /// <param name="translationMemoryQuery">The query used to select the translation memories.</param>
        /// <returns>The paged list of translation memories.</returns>
        RestPagedResponse<TranslationMemory> GetTranslationMemories(TranslationMemoryQuery translationMemoryQuery);

        /// <summary>
        /// Gets the list of translation memories that exist on the TM Service.
        /// </summary>
        /// <param name="includeProjectTms">Indicates whether project translation memories should be returned or not.</param>
        /// <returns>The list of translation memories.</returns>
        List<TranslationMemory> GetTranslationMemories(bool includeProjectTms = false);

        /// <summary>
        /// Gets the specified translation memory from the TM Service.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to get.</param>
        /// <returns>The translation memory.</returns>
        TranslationMemory GetTranslationMemory(Guid tmId);

        /// <summary>
        /// Instructs the TM Service to create a new translation memory.
        /// </summary>
        /// <param name="tm">The translation memory to be created.</param>
        /// <returns>The created translation memory.</returns>
        TranslationMemory CreateTranslationMemory(TranslationMemory tm);

        /// <summary>
        /// Updates the specified translation memory.
        /// </summary>
        /// <param name="tm">The translation memory to be updated.</param>
        /// <returns>The updated translation memory.</returns>
        TranslationMemory UpdateTranslationMemory(TranslationMemory tm);

        /// <summary>
        /// Deletes a translation memory from the TM Service.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to delete.</param>
        void DeleteTranslationMemory(Guid tmId);

        /// <summary>
        /// Gets the list of translation memories stored in the specified container.
        /// </summary>
        /// <param name="containerId">The ID of the container.</param>
        /// <returns>The list of translation memories.</returns>
        List<TranslationMemory> GetTranslationMemoriesByContainerId(Guid containerId);

        /// <summary>
        /// Imports a file into the specified language direction of a translation memory.
        /// </summary>
        /// <param name="TmId">The ID of the translation memory to import into.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="file">The file to import.</param>
        /// <param name="settings">The settings to use during the import.</param>
        /// <returns>The import information.</returns>
        TranslationMemoryImport ImportTm(Guid TmId, string sourceLanguage, string targetLanguage, string file, RestImportSettings settings);

        /// <summary>
        /// Exports the specified language direction of a translation memory.
        /// </summary>
        /// <param name="TmId">The ID of the translation memory to export.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="filterExpression">The filter used to select the translation units to export.</param>
        /// <returns>The export information.</returns>
        TranslationMemoryExport ExportTm(Guid TmId, string sourceLanguage, string targetLanguage, RestFilterExpression filterExpression);

        /// <summary>
        /// Schedules a reindex of the specified translation memory.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to reindex.</param>
        /// <returns>The scheduled reindex task.</returns>
        ResponseReIndexTask ScheduleReindexTranslationMemory(Guid tmId);

        /// <summary>
        /// Schedules a recomputation of the statistics of the specified translation memory.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <returns>The scheduled recompute statistics task.</returns>
        ResponseRecomputeStatisticsTask ScheduleRecomputeStatistics(Guid tmId);
    }
}
