using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// The ordered AutoSuggest dictionaries of a language direction.
    /// </summary>
    public interface IAutoSuggestDictionaries : IList<IAutoSuggestDictionary>
    {
        event EventHandler<AutoSuggestDictionaryAddedEventArgs> AutoSuggestDictionaryAdded;

        event EventHandler<AutoSuggestDictionaryRemovedEventArgs> AutoSuggestDictionaryRemoved;

        event EventHandler<AutoSuggestDictionariesChangedEventArgs> AutoSuggestDictionariesChanged;

        /// <summary>
        /// Creates a dictionary for the given file; it is not added to the list.
        /// </summary>
        IAutoSuggestDictionary CreateAutoSuggestDictionary(string filePath);
    }
}
