using System;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Provides data for the <see cref="IProject.AutoSuggestDictionaryAdded"/> and <see cref="IProject.AutoSuggestDictionaryRemoved"/> events.
    /// </summary>
    public class AutoSuggestDictionaryEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor, so one instance always reports the same dictionary to every
        /// handler of the added or removed event.
        /// </summary>
        private readonly IAutoSuggestDictionary _autoSuggestDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoSuggestDictionaryEventArgs"/> class for the specified <paramref name="autoSuggestDictionary"/>.
        /// </summary>
        /// <param name="autoSuggestDictionary">The <see cref="IAutoSuggestDictionary"/> associated with the event.</param>
        public AutoSuggestDictionaryEventArgs(IAutoSuggestDictionary autoSuggestDictionary)
        {
            // No null check is made here, so handlers of these events may receive a null
            // dictionary if the raiser passes one.
            _autoSuggestDictionary = autoSuggestDictionary;
        }

        /// <summary>
        /// Gets the <see cref="IAutoSuggestDictionary"/> associated with the event.
        /// </summary>
        public IAutoSuggestDictionary AutoSuggestDictionary
        {
            // Returns the stored reference as given; the event args hold no copy, so changes made
            // through it affect the dictionary itself.
            get { return _autoSuggestDictionary; }
        }
    }

    /// <summary>
    /// Provides data for the <see cref="IProject.AutoSuggestDictionaryAdded"/> event.
    /// </summary>
    public class AutoSuggestDictionaryAddedEventArgs : AutoSuggestDictionaryEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoSuggestDictionaryAddedEventArgs"/> class for the specified
        /// <paramref name="autoSuggestDictionary"/>.
        /// </summary>
        /// <param name="autoSuggestDictionary">The <see cref="IAutoSuggestDictionary"/> associated with the event.</param>
        public AutoSuggestDictionaryAddedEventArgs(IAutoSuggestDictionary autoSuggestDictionary) : base(autoSuggestDictionary)
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="IProject.AutoSuggestDictionaryRemoved"/> event.
    /// </summary>
    public class AutoSuggestDictionaryRemovedEventArgs : AutoSuggestDictionaryEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoSuggestDictionaryRemovedEventArgs"/> class for the specified
        /// <paramref name="autoSuggestDictionary"/>.
        /// </summary>
        /// <param name="autoSuggestDictionary">The <see cref="IAutoSuggestDictionary"/> associated with the event.</param>
        public AutoSuggestDictionaryRemovedEventArgs(IAutoSuggestDictionary autoSuggestDictionary) : base(autoSuggestDictionary)
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="IProject.AutoSuggestDictionariesChanged"/> event.
    /// </summary>
    public class AutoSuggestDictionariesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoSuggestDictionariesChangedEventArgs"/> class.
        /// </summary>
        public AutoSuggestDictionariesChangedEventArgs()
        {
        }
    }
}
