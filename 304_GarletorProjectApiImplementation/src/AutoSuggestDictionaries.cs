/*
 * Mirrors a language direction's AutoSuggest dictionary list held in its XML. The constructor
 * copies each entry's file path in order. Every insert, removal, replacement or clear made through
 * the collection rewrites the XML list from the items and then raises an event. Inserts raise
 * Added, removals raise Removed with the item taken out, and replacing or clearing raises Changed
 * without naming items.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The AutoSuggest dictionaries of a language direction, kept in its XML in order.
    /// </summary>
    public class AutoSuggestDictionaries : Collection<IAutoSuggestDictionary>, IAutoSuggestDictionaries
    {
        private readonly Xml.LanguageDirection _xml;

        internal AutoSuggestDictionaries(Xml.LanguageDirection xml)
        {
            _xml = xml;
            // Filling Items directly skips InsertItem, so loading neither rewrites the XML nor
            // raises Added.
            foreach (Xml.AutoSuggestDictionary dictionary in _xml.AutoSuggestDictionaries)
            {
                Items.Add(new AutoSuggestDictionary(dictionary.FilePath));
            }
        }

        public event EventHandler<AutoSuggestDictionaryAddedEventArgs> AutoSuggestDictionaryAdded;

        public event EventHandler<AutoSuggestDictionaryRemovedEventArgs> AutoSuggestDictionaryRemoved;

        public event EventHandler<AutoSuggestDictionariesChangedEventArgs> AutoSuggestDictionariesChanged;

        /// <summary>
        /// Only builds the dictionary; it joins the list, and the XML, once it is added to the
        /// collection.
        /// </summary>
        public IAutoSuggestDictionary CreateAutoSuggestDictionary(string filePath)
        {
            return new AutoSuggestDictionary(filePath);
        }

        protected override void InsertItem(int index, IAutoSuggestDictionary item)
        {
            base.InsertItem(index, item);
            WriteBack();
            Raise(AutoSuggestDictionaryAdded, new AutoSuggestDictionaryAddedEventArgs(item));
        }

        protected override void RemoveItem(int index)
        {
            // Read before the base call, because afterwards the index no longer holds this item.
            IAutoSuggestDictionary item = this[index];
            base.RemoveItem(index);
            WriteBack();
            Raise(AutoSuggestDictionaryRemoved, new AutoSuggestDictionaryRemovedEventArgs(item));
        }

        protected override void SetItem(int index, IAutoSuggestDictionary item)
        {
            base.SetItem(index, item);
            WriteBack();
            Raise(AutoSuggestDictionariesChanged, new AutoSuggestDictionariesChangedEventArgs());
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            WriteBack();
            Raise(AutoSuggestDictionariesChanged, new AutoSuggestDictionariesChangedEventArgs());
        }

        private void WriteBack()
        {
            // Builds a fresh XML list from the items' file paths each time, so the XML order
            // always follows the collection.
            _xml.AutoSuggestDictionaries = Items.Select(d => new Xml.AutoSuggestDictionary { FilePath = d.FilePath }).ToList();
        }

        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            // Handlers run after WriteBack, so they see the XML already updated; with no handler
            // attached nothing happens.
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
