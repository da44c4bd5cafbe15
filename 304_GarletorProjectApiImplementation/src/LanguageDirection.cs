/*
 * Wraps one Xml.LanguageDirection of a project configuration. Language codes are read and written
 * directly in the XML, while settings, auto-suggest dictionaries and the cascade are created on
 * first access. The cascade object is converted from the XML once, and the XML is brought up to
 * date only through WriteBack, which runs whenever the cascade changes or its paths are validated.
 * Source and target changes raise events unless SuspendEvents is in effect; suspensions nest by
 * count, and a held-back change is only recorded as pending.
 */
using System;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Implementation.Repositories;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A language direction of a project or project template, kept in its XML.
    /// </summary>
    public class LanguageDirection : ILanguageDirection
    {
        private readonly ProjectConfiguration _configuration;
        private readonly Xml.LanguageDirection _xml;
        /// <summary>
        /// Cached bundle; the Settings setter clears it so the next read fetches it again.
        /// </summary>
        private ISettingsBundle _settings;
        private ProjectCascadeItem _cascadeItem;
        private AutoSuggestDictionaries _autoSuggestDictionaries;
        /// <summary>
        /// Nesting depth of SuspendEvents calls.
        /// </summary>
        private int _suspendCount;
        /// <summary>
        /// Set when a language change was suppressed; cleared only when the depth returns to zero.
        /// </summary>
        private bool _eventsPending;

        internal LanguageDirection(ProjectConfiguration configuration, Xml.LanguageDirection xml)
        {
            _configuration = configuration;
            _xml = xml;
            // This guarantees a settings bundle id before Settings is read. An empty guid is
            // replaced once, and the new value is stored in the XML.
            if (_xml.SettingsBundleGuid == Guid.Empty)
            {
                _xml.SettingsBundleGuid = Guid.NewGuid();
            }
        }

        public event EventHandler<LanguageDirectionChangeEventArgs> SourceLanguageChanged;

        public event EventHandler<LanguageDirectionChangeEventArgs> TargetLanguageChanged;

        public event EventHandler TranslationMemoryProviderCascadeChanged;

        internal Xml.LanguageDirection XmlLanguageDirection
        {
            get { return _xml; }
        }

        public Guid Guid
        {
            get { return _xml.Guid; }
        }

        public Guid SettingsBundleGuid
        {
            get { return _xml.SettingsBundleGuid; }
        }

        public Language SourceLanguage
        {
            // An empty code falls back to the configuration's source language. Setting null
            // therefore makes the direction follow the configuration again.
            get { return string.IsNullOrEmpty(_xml.SourceLanguageCode) ? _configuration.ConfigurationSourceLanguage : new Language(_xml.SourceLanguageCode); }
            set
            {
                // The old language is read before the write so that the event can carry the
                // previous value.
                Language old = SourceLanguage;
                _xml.SourceLanguageCode = value == null ? null : value.IsoAbbreviation;
                Raise(SourceLanguageChanged, old);
            }
        }

        public Language TargetLanguage
        {
            // There is no fallback here; the target code is read as stored.
            get { return new Language(_xml.TargetLanguageCode); }
            set
            {
                Language old = TargetLanguage;
                _xml.TargetLanguageCode = value.IsoAbbreviation;
                Raise(TargetLanguageChanged, old);
            }
        }

        public IProjectConfiguration Configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// The language direction's settings, inheriting those of its project or template.
        /// </summary>
        public ISettingsBundle Settings
        {
            get
            {
                if (_settings == null)
                {
                    // The bundle is looked up by this direction's guid with the configuration's
                    // settings as its parent, so values it does not set are inherited.
                    _settings = _configuration.Repository.SettingsBundles.GetSettingsBundle(_xml.SettingsBundleGuid, _configuration.Settings);
                }
                return _settings;
            }
            set
            {
                // The value is imported under this guid, and the cache is dropped so the next read
                // returns the repository's bundle.
                _configuration.Repository.SettingsBundles.ImportSettingsBundle(_xml.SettingsBundleGuid, value);
                _settings = null;
            }
        }

        public IAutoSuggestDictionaries AutoSuggestDictionaries
        {
            get
            {
                if (_autoSuggestDictionaries == null)
                {
                    _autoSuggestDictionaries = new AutoSuggestDictionaries(_xml);
                }
                return _autoSuggestDictionaries;
            }
        }

        /// <summary>
        /// The language direction's own cascade; while it does not override its parent, the
        /// project's cascade is used.
        /// </summary>
        public ProjectCascadeItem CascadeItem
        {
            get
            {
                if (_cascadeItem == null)
                {
                    // The cascade is converted only once. Every later change to it writes the XML
                    // back and raises TranslationMemoryProviderCascadeChanged, and that event
                    // ignores SuspendEvents.
                    _cascadeItem = CascadeItemConverter.ToObject(_xml.CascadeItem, _configuration.PathManager);
                    _cascadeItem.CascadeItemChanged += (sender, e) =>
                    {
                        WriteBack();
                        EventHandler handler = TranslationMemoryProviderCascadeChanged;
                        if (handler != null)
                        {
                            handler(this, EventArgs.Empty);
                        }
                    };
                }
                return _cascadeItem;
            }
        }

        public bool EventsSuspended
        {
            get { return _suspendCount > 0; }
        }

        /// <summary>
        /// Asks the server events for the new place of each file-based translation memory of the
        /// cascade that is not where the cascade says.
        /// </summary>
        public void ValidateLocalTranslationMemoryPaths(IServerEvents serverEvents)
        {
            foreach (ProjectCascadeEntryItem entry in CascadeItem.CascadeEntryItems)
            {
                ITranslationProviderItem item = entry.MainTranslationProviderItem;
                // An entry is skipped when it has no main provider, is not a file-based
                // translation memory, or its file already exists.
                if (item == null || !item.IsFileBasedTranslationMemory() || File.Exists(item.Uri.LocalPath))
                {
                    continue;
                }
                // With no server events or an empty answer, the URI is left as it is.
                string newPath = serverEvents == null ? null : serverEvents.GetLocalTranslationMemoryLocation(item.Uri.LocalPath);
                if (!string.IsNullOrEmpty(newPath))
                {
                    item.Uri = new Uri(item.Uri.Scheme + ":///" + newPath.Replace('\\', '/'));
                }
            }
            // The cascade is written back even when no URI changed.
            WriteBack();
        }

        public void SuspendEvents()
        {
            _suspendCount++;
        }

        /// <summary>
        /// Ends a suspension; returns true when events were held back while suspended.
        /// </summary>
        public bool ResumeEvents(bool raiseEvents)
        {
            // A resume with no matching suspend does not push the count below zero.
            if (_suspendCount > 0)
            {
                _suspendCount--;
            }
            bool pending = _eventsPending;
            // Only the outermost resume clears the flag. For example, after two suspends and one
            // change, the first resume returns true and keeps the flag, and the second also
            // returns true and clears it.
            if (_suspendCount == 0)
            {
                _eventsPending = false;
            }
            return pending;
        }

        /// <summary>
        /// Writes the cascade back into the XML.
        /// </summary>
        internal void WriteBack()
        {
            // If the cascade was never read, the XML already holds its current form.
            if (_cascadeItem != null)
            {
                _xml.CascadeItem = CascadeItemConverter.ToXml(_cascadeItem, _configuration.PathManager);
            }
        }

        /// <summary>
        /// This removes only outside subscribers; the cascade's own handler stays attached.
        /// </summary>
        public void Dispose()
        {
            SourceLanguageChanged = null;
            TargetLanguageChanged = null;
            TranslationMemoryProviderCascadeChanged = null;
        }

        private void Raise(EventHandler<LanguageDirectionChangeEventArgs> handler, Language oldLanguage)
        {
            // A suppressed change is only flagged, not queued, so the event is not raised
            // afterwards.
            if (EventsSuspended)
            {
                _eventsPending = true;
                return;
            }
            if (handler != null)
            {
                handler(this, new LanguageDirectionChangeEventArgs(this, oldLanguage));
            }
        }

        public override string ToString()
        {
            // This shows the raw codes, so an empty source code shows nothing before the arrow.
            return _xml.SourceLanguageCode + " -> " + _xml.TargetLanguageCode;
        }
    }
}
