/*
 * Stores the filter search history as a string list setting under one fixed key, and caches it in
 * a field.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters
{
    public class FilterSearchHistorySettings: SettingsGroup, IFilterSearchHistorySettings
    {
        private const string FILTER_SEARCH_HISTORY_SETTINGS = "FilterSearchHistorySettings";
        private List<string> _filtreHistoire;

        /// <summary>
        /// Gets or sets the filter search history.
        /// </summary>
        /// <value>The filter search history.</value>
        public List<string> History
        {
            get
            {
                // The field is null here, so null is passed as the default. If the stored value is
                // also null, the setting is read again on every access.
                if (_filtreHistoire == null)
                {
                    _filtreHistoire = GetSetting<List<string>>(FILTER_SEARCH_HISTORY_SETTINGS, _filtreHistoire).Value;
                }

                return _filtreHistoire;
            }

            set
            {
                _filtreHistoire = value;
                GetSetting<List<string>>(FILTER_SEARCH_HISTORY_SETTINGS).Value = value;
            }
        }
    }
}
