/*
 * Exposes a settings object's limits through IDataLimits. Each getter wraps an already-known value
 * in a completed task, so awaiting it never waits. The four limits read from the settings come
 * back null when no settings object was given, because of the null-conditional access.
 */
using System.Threading.Tasks;
using System;

namespace Garletor.LanguagePlatform.TranslationMemory
{
    internal class DataLimitsFromTuValidatorSettings : IDataLimits
    {
        private readonly TuLimitsValidatorSettings _tuLimitsValidatorSettings;
        /// <summary>
        /// Set only by the constructor and returned unchanged; it defaults to null when the caller
        /// omits it.
        /// </summary>
        private readonly int? _tuCountPerLanguageDirectionLimit;

        public DataLimitsFromTuValidatorSettings(TuLimitsValidatorSettings tuLimitsValidatorSettings,
            int? tuCountPerLanguageDirectionLimit = null)
        {
            _tuLimitsValidatorSettings = tuLimitsValidatorSettings;
            _tuCountPerLanguageDirectionLimit = tuCountPerLanguageDirectionLimit;
        }
        public async Task<int?> GetFieldsLimitAsync()
        {
            // A null settings object gives null here rather than throwing.
            return await Task<int?>.FromResult(_tuLimitsValidatorSettings?.FieldsLimit);
        }

        public async Task<int?> GetPicklistValuesLimitAsync()
        {
            return await Task<int?>.FromResult(_tuLimitsValidatorSettings?.PicklistValuesLimit);
        }

        public async Task<int?> GetSegmentLengthLimitAsync()
        {
            return await Task<int?>.FromResult(_tuLimitsValidatorSettings?.SegmentLengthLimit);
        }

        public async Task<int?> GetTagNestingLimitAsync()
        {
            return await Task<int?>.FromResult(_tuLimitsValidatorSettings?.TagNestingLimit);
        }

        public async Task<int?> GetTuCountPerAccountLimitAsync()
        {
            // Always null, whatever settings or direction limit were passed in.
            return await Task.FromResult<int?>(null);
        }

        public async Task<int?> GetTuCountPerLanguageDirectionLimitAsync()
        {
            return await Task<int?>.FromResult(_tuCountPerLanguageDirectionLimit);
        }
    }
}
