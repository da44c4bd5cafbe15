/*
 * Keeps up to 20 filter search strings, newest last, seeded from the filter search history
 * settings at construction. Add reorders or evicts entries, marks the list dirty and raises
 * DataUpdated. On the application stop event the list is copied back to the settings only if Add
 * ran since construction.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters
{
    public class FilterSearchHistoryAutoCompleteCollection: List<string>, IFilterSearchHistoryAutoCompleteCollection
    {
        private const int MaxCapacity = 20;
        private readonly IFilterSearchHistorySettings _filterSearchHistorySettings;
        private bool _bDirty;
        public event EventHandler DataUpdated;

        public FilterSearchHistoryAutoCompleteCollection(IUserSettingsService userSettingsService,
            IEventAggregator eventAggregator)
        {
            _filterSearchHistorySettings = userSettingsService.UserSettings.GetSettingsGroup<FilterSearchHistorySettings>();
            if (_filterSearchHistorySettings.History != null)
            {
                AddRange(_filterSearchHistorySettings.History);
            }

            var onStopEvent = eventAggregator.GetEvent<OnApplicationStopEvent>();
            onStopEvent.Subscribe(x => Save());
        }
        
        /// <summary>
        /// Example: with 20 entries and a new text, entry 0 is dropped and the text appended,
        /// leaving 20. A text already present is removed from its old index instead, so nothing is
        /// evicted and it moves to the end.
        /// </summary>
        public new void Add(string text)
        {
            var index = IndexOf(text);
            if (index > -1)
            {
                RemoveAt(index);
            }
            else if(Count >= MaxCapacity)
            {
                RemoveAt(0);
            }
            base.Add(text);
            _bDirty = true;
            DataUpdated?.Invoke(this, new EventArgs());
        }

        private void Save()
        {
            if(!_bDirty) return;
            _filterSearchHistorySettings.History = new List<string>(this);
        }
    }
}
