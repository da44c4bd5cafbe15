/*
 * Declares six asynchronous limit queries, each of which may yield null.
 */
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemory
{
    /// <summary>
    /// The shown implementation answers every query with a completed task.
    /// </summary>
    public interface IDataLimits
    {
        Task<int?> GetSegmentLengthLimitAsync();

        Task<int?> GetTagNestingLimitAsync();

        Task<int?> GetFieldsLimitAsync();

        Task<int?> GetPicklistValuesLimitAsync();

        Task<int?> GetTuCountPerLanguageDirectionLimitAsync();

        Task<int?> GetTuCountPerAccountLimitAsync();
    }
}
