using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    /// <summary>
    /// A whole translation memory with its language directions, fields and maintenance sessions.
    /// </summary>
    public interface ITranslationMemoryManagementObject : IManagementObjectWithReadOnlyProperties, IOpenForMaintance
    {
        ITranslationMemory TranslationMemory { get; }

        ITranslationMemoryLanguageDirectionManagementObject[] LanguageDirections { get; }

        /// <summary>
        /// Retrieves the field definitions this Translation Memory is created with.
        /// </summary>
        FieldDefinitionCollection TmFields { get; }

        /// <summary>
        /// Opens a language direction for maintenance.
        /// </summary>
        /// 
        /// <param name="languageDirection">
        /// The language direction to open for maintenance.
        /// </param>
        void OpenForMaintenance(ITranslationMemoryLanguageDirection languageDirection);

        /// <summary>
        /// Check this before an operation that needs the memory to have no open sessions.
        /// </summary>
        bool HasOpenSessions();

        /// <summary>
        /// Closes all open sessions for a language direction belonging to this translation memory.
        /// </summary>
        bool CloseAllSessions(bool forceClose);

        /// <summary>
        /// Rebuilds the indexes. Returns whether the run completed.
        /// </summary>
        bool Reindex();

        /// <summary>
        /// Recalculates the stored statistics. Returns whether the run completed.
        /// </summary>
        bool RecomputeStatistics();

        /// <summary>
        /// Refreshes this Translation Memory.
        /// </summary>
        void RefreshTranslationMemory();

        /// <summary>
        /// Gets the TranslationMemoryManagementObject for a specific language direction.
        /// </summary>
        /// <param name="languageDirection"></param>
        ITranslationMemoryLanguageDirectionManagementObject GetLanguageDirectionManagementObject(
            ITranslationMemoryLanguageDirection languageDirection);
    }
}
