using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.SpellChecking.Api;
using Garletor.Versioning;

namespace Garletor.SpellChecking.Hunspell
{
    internal class HunspellSpellCheckerExtension : ISpellCheckerExtension
    {
        const string StandardDictionaryConfigFileName = "spellcheckmanager_config.xml";
        const string CustomDictionaryConfigFileName = "customdictionary_config.xml";

        private readonly ILoggerFactory _loggerFactory;
        private readonly object _lockObject = new object();
        
        private SpellCheckerManager _spellCheckerManager;

        public HunspellSpellCheckerExtension(ILoggerFactory loggerFactory)
        {
            InitialisationFailureMessage = "";
            _loggerFactory = loggerFactory;
        }

        #region ISpellCheckerExtension Members

        public string ExtensionId
        {
            get { return "HunspellSpellCheckerExtension"; }
        }

        public bool IsIgnoreAllListEmpty
        {
            // Before the manager exists nothing can have been ignored, so the list counts as empty
            // without forcing creation.
            get { return _spellCheckerManager == null || _spellCheckerManager.IsIgnoreAllListEmpty; }
        }

        public bool IsAvailable
        {
            // Reading SpellCheckerManager creates the manager on first use, so this check can do
            // the full dictionary load; a missing standard dictionary directory or config file
            // makes it return false and records the failure message.
            get
            {
                try
                {
                    return SpellCheckerManager != null;
                }
                catch (Exception ex) when (ex is SpellCheckerException || ex is IOException)
                {
                    InitialisationFailureMessage = ex.Message;
                    return false;
                }
            }
        }

        public string InitialisationFailureMessage { get; private set; }

        public string Name
        {
            get { return StringResources.HunspellCheckerName; }
        }

        public ISpellCheckerManager SpellCheckerManager
        {
            // Ensures thread safety by returning a shared reference to the spell checking manager, which internally is thread safe
            get
            {
                lock (_lockObject)
                {
                    // Creation happens under the lock so that concurrent first calls build only
                    // one manager; if creation throws, the field stays null and the next call
                    // tries again.
                    _spellCheckerManager ??= CreateSpellCheckerManager();
                }

                // Read outside the lock; Dispose can set the field to null without taking the
                // lock.
                return _spellCheckerManager;
            }
        }

        public ICustomDictionaryConfigControl GetCustomDictionaryConfigControl(IUIMessageService messageService)
        {
            // Reading the config stream can create the default word list and config file when they
            // are missing.
            using (Stream configStream = GetCustomDictionaryConfigFileStream())
            {
                var supportedLanguages = SpellCheckerManager.GetSupportedLanguages();
                var control = new CustomDictionaryConfigControl(messageService);
                control.Setup(configStream, GetDefaultCustomDictionaryDirectory(), supportedLanguages);

                return control;
            }
        }

        public void PersistCustomDictionaryConfig(ICustomDictionaryConfigControl configControl)
        {
            if (configControl is null)
                throw new System.ArgumentNullException("configControl");

            var hunspellConfigControl = configControl as CustomDictionaryConfigControl;
            if (hunspellConfigControl is null)
                throw new System.ArgumentException("configControl argument is not compatible with the Hunspell spellChecker. Make sure the configControl was created by the SpellChecker.Hunspell library.");

            // save the config
            string customConfigPath = GetCustomDictionaryConfigPath();
            // The config is saved before the word lists so that the reload below sees the new
            // config.
            bool configurationChanged = hunspellConfigControl.SaveConfigurationChanges(customConfigPath);

            // save the dictionary contents
            IList<string> changedDictionaryFileNameRoots = hunspellConfigControl.SaveDictionaryContentChanges();

            // let the the spell checker manager know that the config and/or custom dictionaries have changed
            if (_spellCheckerManager != null)
            {
                try
                {
                    // Events are held back while the config and word lists are updated, so
                    // listeners get notified once after all changes; finally makes sure they are
                    // resumed even when a reload throws.
                    _spellCheckerManager.SuspendEvents();

                    if (configurationChanged)
                    {
                        // The new config stream is not disposed here; ReloadCustomConfig must
                        // consume it or close it.
                        _spellCheckerManager.ReloadCustomConfig(GetCustomDictionaryConfigFileStream());
                    }

                    if (changedDictionaryFileNameRoots != null)
                    {
                        foreach (string fileName in changedDictionaryFileNameRoots)
                        {
                            _spellCheckerManager.NotifyCustomDictionaryChanged(fileName);
                        }
                    }
                }
                finally
                {
                    _spellCheckerManager.ResumeEvents();
                }
            }
        }

        #endregion

        #region IHunspellSpellCheckerExtension implementation

        public void ClearIgnoreAllList()
        {
            if (_spellCheckerManager != null)
                _spellCheckerManager.ClearIgnoreAllList();
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            if (_spellCheckerManager != null)
            {
                _spellCheckerManager.Dispose();
                _spellCheckerManager = null;
            }
        }

        #endregion

        #region Methods
        public string GetDefaultCustomDictionaryDirectory()
        {
            // The directory is created on demand, so every caller can assume it exists.
            string directory = Path.Combine( VersionedPaths.CompanyAppDataPath, "SpellChecker" );
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return directory;
        }

        public SpellCheckerManager CreateSpellCheckerManager()
        {
            // Spell checker manager
            string standardDictDirectory = GetStandardDictionaryDirectory();
            string customDictDirectory = GetDefaultCustomDictionaryDirectory();

            // Constructing the manager needs the standard directory; that lookup throws
            // SpellCheckerException when the directory is absent.
            var spellCheckerManager = new SpellCheckerManager(standardDictDirectory, customDictDirectory, _loggerFactory.CreateLogger<SpellCheckerManager>());
            using (Stream standardConfigStream = GetStandardDictionaryConfigFileStream())
            using (Stream customConfigStream = GetCustomDictionaryConfigFileStream())
            {
                spellCheckerManager.LoadConfig(standardConfigStream, customConfigStream);
            }

            return spellCheckerManager;
        }

        private string GetStandardDictionaryDirectory()
        {
            string path = Path.Combine(Application.StartupPath, "HunspellDictionaries");
            if (Directory.Exists(path))
            {
                return path;
            }
            // The build puts the dictionaries beside this assembly, which is the program's folder when the program
            // runs it, but not the folder of a host that has loaded it from elsewhere (a test runner …). The code base
            // is where the assembly was loaded from, also when the host runs a shadow copy of it.
            string besideAssembly = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HunspellSpellCheckerExtension).Assembly.CodeBase).LocalPath), "HunspellDictionaries");
            if (Directory.Exists(besideAssembly))
            {
                return besideAssembly;
            }
            else
            {
                // failed to locate standard dictionary directory
                throw new SpellCheckerException(StringResources.SpellCheckerExtension_Exception_CannotFindStandardDictDir);
            }
        }

        private Stream GetStandardDictionaryConfigFileStream()
        {
            string configPath = Path.Combine(GetStandardDictionaryDirectory(), StandardDictionaryConfigFileName);

            // Opens with FileMode.Open, so a missing standard config file throws instead of being
            // created.
            return new FileStream(configPath, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// When the config file is missing, this creates a one-entry config marking "CUSTOM" as the
        /// default word list, then opens it for reading.
        /// </summary>
        private Stream GetCustomDictionaryConfigFileStream()
        {
            string configPath = GetCustomDictionaryConfigPath();
            if (!File.Exists(configPath))
            {
                // The config file doesn't exist: this typically happens when the app has been installed from a 2010 package.
                // The Hunspell SpellChecking extension was introduced in 2011, so a 2010 package can't have known about it.
                // Before attempting to load the non-existent config file we will create a default dictionary so the spell checker
                // can function without involving the user.

                string fileRoot = CreateDefaultCustomDictionary();

                var configInfo = new CustomDictionariesConfigInfo();

                var languageInfo = new CustomDictionaryLanguageInfo();
                // A language entry left at its defaults, expected to stand for all languages, to
                // match the language-neutral "CUSTOM" list.
                configInfo.Languages.Add(languageInfo);

                var dictInfo = new CustomDictionaryInfo();
                // Initialise is called before the defaults are set, so IsDefault and FileNameRoot
                // are not overwritten by it.
                dictInfo.Initialise(languageInfo);

                dictInfo.IsDefault = true;
                dictInfo.FileNameRoot = fileRoot;

                languageInfo.CustomDictionaryList.Add(dictInfo);

                // The write stream is closed before the read stream is opened below, so the two
                // never compete for the file.
                using (var configStream = new FileStream(configPath, FileMode.Create, FileAccess.Write))
                {
                    CustomDictionariesConfigInfo.SaveConfig(configStream, configInfo);
                }
            }

            return new FileStream(configPath, FileMode.Open, FileAccess.Read);
        }

        private string CreateDefaultCustomDictionary()
        {
            string directory = GetDefaultCustomDictionaryDirectory();

            // create a custom dictionary for all languages
            CustomDictionary.CreateNewCustomDictionary(directory, "CUSTOM", false);

            // The root name returned must match the one passed to CreateNewCustomDictionary above.
            return "CUSTOM";
        }

        private string GetCustomDictionaryConfigPath()
        {
            // determine the configuration file path
            string configDirectory = GetDefaultCustomDictionaryDirectory();
            return Path.Combine(configDirectory, CustomDictionaryConfigFileName);
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
