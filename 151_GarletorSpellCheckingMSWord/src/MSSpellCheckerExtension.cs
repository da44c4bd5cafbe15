/*
 * Exposes the Word spell checker as a spell-checker extension whose manager is built lazily, under
 * a lock, on first access of SpellCheckerManager. IsAvailable triggers that build and records any
 * exception's message. The ignore-list members and Dispose act on the built manager, and Dispose
 * drops it so a later access builds a new one.
 */
using Microsoft.Extensions.Logging;
using Garletor.SpellChecking.Api;
using System;

namespace Garletor.SpellChecking.MSWord
{
    internal class MSSpellCheckerExtension : ISpellCheckerExtension
    {
        private readonly ILoggerFactory _loggerFactory;
        private SpellCheckerManager _spellCheckerManager;
        private readonly object _lockObject = new object();
        public MSSpellCheckerExtension(ILoggerFactory loggerFactory)
        {
            // Stays empty unless building the manager throws inside IsAvailable.
            InitialisationFailureMessage = "";
            _loggerFactory = loggerFactory;
        }

        public string ExtensionId => "MsWordSpellCheckerExtension";

        /// <summary>
        /// Reads the field rather than the lazy property, so the manager must already exist, for
        /// instance after IsAvailable has returned true.
        /// </summary>
        public bool IsIgnoreAllListEmpty => _spellCheckerManager.IgnoreAllListCount == 0;

        public string InitialisationFailureMessage { get; private set; }

        public string Name => StringResources.MSWordSpellCheckerName;

        public bool IsAvailable
        {
            get
            {
                var isAvailable = false;
                try
                {
                    // Reading the property builds the manager. If its constructor throws, the
                    // field stays null and the next call tries again.
                    isAvailable = SpellCheckerManager != null;
                }
                catch (Exception ex)
                {
                    InitialisationFailureMessage = ex.Message;
                }
                return isAvailable;
            }
        }

        public void ClearIgnoreAllList()
        {
            _spellCheckerManager.ClearAllLanguageIgnoreLists();
        }

        public ISpellCheckerManager SpellCheckerManager
        {
            get
            {
                if (_spellCheckerManager == null)
                {
                    lock (_lockObject)
                    {
                        // Checked again inside the lock so that two threads which both saw null
                        // create only one manager.
                        if (_spellCheckerManager == null)
                        {
                            _spellCheckerManager = new SpellCheckerManager(_loggerFactory); 
                        }
                    }
                }
                return _spellCheckerManager;
            }
        }

        /// <summary>
        /// Word keeps its own custom dictionaries, so this checker has no dictionary settings page.
        /// </summary>
        public ICustomDictionaryConfigControl GetCustomDictionaryConfigControl(IUIMessageService messageService) => null;

        public void PersistCustomDictionaryConfig(ICustomDictionaryConfigControl configControl)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_spellCheckerManager != null)
                {
                    _spellCheckerManager.Dispose();
                    // Cleared so that a later SpellCheckerManager access creates a fresh manager
                    // instead of returning the disposed one.
                    _spellCheckerManager = null;
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
