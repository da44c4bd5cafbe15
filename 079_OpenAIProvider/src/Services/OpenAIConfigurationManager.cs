/*
 * Holds the provider's connection configuration, its prompt settings, and the lists of removed
 * connection and prompt identifiers, all kept in files. Load must run before the properties are
 * used, because until then the settings and configuration fields are null. For each settings file,
 * Load uses the current location when that file exists there. It falls back to the previous
 * location only when the current file is missing, and otherwise uses the factory's defaults.
 * Prompt settings taken from the previous location go through a migration that merges old prompts
 * into the new defaults. Load ends by calling Save, which writes all four files to the current and
 * removable locations and raises OnSave. Once that Save succeeds, later loads take the
 * current-location branch and the previous files are no longer read.
 */
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Interfaces;
using OpenAI.Provider.TranslationProvider;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OpenAI.Provider.Services
{
    public class OpenAIConfigurationManager : IConfigurationManager
    {
        private readonly IPathInfo _removablePathInfo;
        private readonly IPathInfo _currentPathInfo;
        private readonly IPathInfo _previousPathInfo;
        private readonly IFileStorageService _fileStorage;
        private readonly IDefaultConfigurationFactory _defaultFactory;

        private AIProviderSettings _settingsProvider;
        private AIConfiguration _configuration;

        /// <summary>
        /// The lists start empty, so Save writes empty lists when no removal file existed or a load
        /// returned null.
        /// </summary>
        private List<string> _removedPrompts = new List<string>();
        private List<string> _removedConnections = new List<string>();

        /// <summary>
        /// Only these characters are stripped, and only at the two ends of a prompt text, before
        /// old and default texts are compared. Characters inside the text are left alone.
        /// </summary>
        private static readonly char[] TrimChars = new[]
        {
            '.', ',', ';', ':', '!', '?', '-', '_', '(', ')', '[', ']', '{', '}', '"', '\'', ' '
        };

        public OpenAIConfigurationManager(
            IPathInfo currentPathInfo,
            IPathInfo previousPathInfo,
            IPathInfo removablePathInfo,
            IFileStorageService fileStorage,
            IDefaultConfigurationFactory defaultFactory)
        {
            _currentPathInfo = currentPathInfo;
            _previousPathInfo = previousPathInfo;
            _removablePathInfo = removablePathInfo;
            _fileStorage = fileStorage;
            _defaultFactory = defaultFactory;
        }

        public void Load()
        {
            // Verificar existencia de archivos
            bool previousConnectionsExists = _fileStorage.Exists(_previousPathInfo.ConnectionsFilePath);
            bool previousPromptsExists = _fileStorage.Exists(_previousPathInfo.ProviderSettingsFilePath);
            bool currentConnectionsExists = _fileStorage.Exists(_currentPathInfo.ConnectionsFilePath);
            bool currentPromptsExists = _fileStorage.Exists(_currentPathInfo.ProviderSettingsFilePath);
            bool removableConnectionsExists = _fileStorage.Exists(_removablePathInfo.ConnectionsFilePath);
            bool removablePromptsExists = _fileStorage.Exists(_removablePathInfo.ProviderSettingsFilePath);

            // Cargar elementos eliminados
            if (removableConnectionsExists)
            {
                // A null result from storage is replaced by an empty list, so RemovedConnections
                // is never null right after Load.
                _removedConnections = _fileStorage.Load<List<string>>(_removablePathInfo.ConnectionsFilePath) ?? new List<string>();
            }

            if (removablePromptsExists)
            {
                _removedPrompts = _fileStorage.Load<List<string>>(_removablePathInfo.ProviderSettingsFilePath) ?? new List<string>();
            }

            // Cargar configuración
            if (previousConnectionsExists && !currentConnectionsExists)
            {
                _configuration = _fileStorage.Load<AIConfiguration>(_previousPathInfo.ConnectionsFilePath)
                               ?? _defaultFactory.CreateDefaultConfiguration();
            }
            else if (currentConnectionsExists)
            {
                _configuration = _fileStorage.Load<AIConfiguration>(_currentPathInfo.ConnectionsFilePath)
                               ?? _defaultFactory.CreateDefaultConfiguration();
            }
            else
            {
                _configuration = _defaultFactory.CreateDefaultConfiguration();
            }

            // Cargar configuración de providers con lógica de migración
            if (previousPromptsExists && !currentPromptsExists)
            {
                // Prompt settings from the previous location are migrated rather than loaded as
                // they are, because their prompts must be merged with the current defaults.
                _settingsProvider = MigrateProviderSettings();
            }
            else if (currentPromptsExists)
            {
                _settingsProvider = _fileStorage.Load<AIProviderSettings>(_currentPathInfo.ProviderSettingsFilePath)
                                 ?? _defaultFactory.CreateDefaultProviderSettings();
            }
            else
            {
                _settingsProvider = _defaultFactory.CreateDefaultProviderSettings();
            }

            // Guardar cambios después de la carga
            Save();
        }

        /// <summary>
        /// Starts from fresh default settings and copies the general flags from the old file. It
        /// keeps every default prompt and adds old prompts in two cases: a name the defaults lack,
        /// or a default name whose old text was customized. If the old file loads as null, it
        /// returns plain defaults and copies no flags.
        /// </summary>
        private AIProviderSettings MigrateProviderSettings()
        {
            var oldSettings = _fileStorage.Load<AIProviderSettings>(_previousPathInfo.ProviderSettingsFilePath);

            if (oldSettings == null)
                return _defaultFactory.CreateDefaultProviderSettings();

            var migratedSettings = _defaultFactory.CreateDefaultProviderSettings();
            var originalPrompts = migratedSettings.Prompts;

            // Obtener prompts por defecto de la versión anterior
            var legacyDefaultPrompts = _defaultFactory.GetDefaultPromptsFromResource(legacyPrompts: true);

            // Preservar configuraciones generales
            migratedSettings.AutoTranslate = oldSettings.AutoTranslate;
            migratedSettings.UseTerminologyProvider = oldSettings.UseTerminologyProvider;
            migratedSettings.UseCachedResults = oldSettings.UseCachedResults;
            migratedSettings.IncludeTags = oldSettings.IncludeTags;
            migratedSettings.TranslationMatchValue = oldSettings.TranslationMatchValue;
            migratedSettings.IncludeTranslation = oldSettings.IncludeTranslation;
            migratedSettings.IgnoreTranslated = oldSettings.IgnoreTranslated;

            var newPrompts = new List<ModelPrompt>();
            // The default prompts go in first, so they win the deduplication below over any old
            // prompt with the same name.
            newPrompts.AddRange(originalPrompts);

            foreach (var oldPrompt in oldSettings.Prompts)
            {
                var originalPrompt = originalPrompts.FirstOrDefault(dp => dp.Name == oldPrompt.Name);

                if (originalPrompt != null)
                {
                    // Si existe un prompt con el mismo nombre, verificar si fue modificado
                    bool isCustomized = IsPromptCustomized(oldPrompt, legacyDefaultPrompts);

                    // An old prompt that is not customized is dropped, and the default of the same
                    // name stands in for it. A customized one is kept beside the default under a
                    // new name. For example, an edited old "Translate" becomes "Translate -
                    // (legacy)", unselected, with the default system text.
                    if (isCustomized)
                    {
                        // Si fue modificado, crear nuevo prompt con customización
                        var customPrompt = new ModelPrompt
                        {
                            Id = Guid.NewGuid().ToString(),
                            Name = oldPrompt.Name + " - (legacy)",
                            SystemText = Constants.DefaultSystemPrompt,
                            Text = oldPrompt.Text ?? string.Empty,
                            IncludeComment = oldPrompt.IncludeComment,
                            CommentPrompt = oldPrompt.CommentPrompt ?? string.Empty,
                            Selected = false,
                            Order = oldPrompt.Order
                        };

                        newPrompts.Add(customPrompt);
                    }
                }
                else
                {
                    // Si no existe, crear nuevo prompt con el formato actual
                    var newPrompt = new ModelPrompt
                    {
                        Id = Guid.NewGuid().ToString(),
                        Name = oldPrompt.Name,
                        SystemText = Constants.DefaultSystemPrompt,
                        Text = oldPrompt.Text ?? string.Empty,
                        IncludeComment = oldPrompt.IncludeComment,
                        CommentPrompt = oldPrompt.CommentPrompt ?? string.Empty,
                        Selected = oldPrompt.Selected,
                        Order = oldPrompt.Order
                    };

                    newPrompts.Add(newPrompt);
                }
            }

            // Deduplicar prompts
            migratedSettings.Prompts = newPrompts
                .GroupBy(p => p.Name)
                .Select(g => g.First())
                .ToList();

            return migratedSettings;
        }

        /// <summary>
        /// Blank or whitespace-only old text counts as not customized, so such prompts are never
        /// carried over. An old name with no legacy default counts as customized. Otherwise the two
        /// texts are compared after trimming and ignoring case. For example, "Translate the text."
        /// and "translate the text" both become "translate the text", so the prompt counts as not
        /// customized.
        /// </summary>
        private bool IsPromptCustomized(ModelPrompt oldPrompt, List<ModelPrompt> legacyDefaultPrompts)
        {
            if (string.IsNullOrWhiteSpace(oldPrompt.Text))
                return false;

            var defaultPrompt = legacyDefaultPrompts
                .FirstOrDefault(lp => lp.Name == oldPrompt.Name);

            if (defaultPrompt != null)
            {
                var normalizedOld = NormalizeText(oldPrompt.Text);
                var normalizedDefault = NormalizeText(defaultPrompt.Text);
                return !string.Equals(normalizedOld, normalizedDefault, StringComparison.OrdinalIgnoreCase);
            }

            return true;
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise the TrimChars are removed from both
        /// ends, so "(Hello, world!)" becomes "Hello, world" and the inner comma stays.
        /// </summary>
        private string NormalizeText(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            return input.Trim(TrimChars);
        }

        public AIProviderSettings AIProviderSettings => _settingsProvider;
        public AIConfiguration Configuration => _configuration;

        public List<string> RemovedConnections
        {
            get => _removedConnections;
            set => _removedConnections = value;
        }

        public List<string> RemovedPrompts
        {
            get => _removedPrompts;
            set => _removedPrompts = value;
        }

        /// <summary>
        /// Returns null when no prompt has the Id, and throws a NullReferenceException if called
        /// before Load has set the settings.
        /// </summary>
        public ModelPrompt GetPrompt(string id) =>
            AIProviderSettings.Prompts.FirstOrDefault(p => p.Id == id);

        /// <summary>
        /// Returns the first connection with a matching Id, or null. Like GetPrompt, it needs Load
        /// to have run first.
        /// </summary>
        public ModelConnection GetConnection(string id) =>
            Configuration.Connections.FirstOrDefault(c => c.Id == id);

        /// <summary>
        /// Writes the configuration and prompt settings to the current location, then the two
        /// removal lists to the removable location. OnSave is raised only after all four writes
        /// have returned.
        /// </summary>
        public void Save()
        {
            _fileStorage.Save(_currentPathInfo.ConnectionsFilePath, Configuration);
            _fileStorage.Save(_currentPathInfo.ProviderSettingsFilePath, AIProviderSettings);

            // Guardar elementos eliminados
            _fileStorage.Save(_removablePathInfo.ConnectionsFilePath, RemovedConnections);
            _fileStorage.Save(_removablePathInfo.ProviderSettingsFilePath, RemovedPrompts);

            OnSave?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised at the end of every Save, including the Save inside Load, so a handler that
        /// subscribes after construction misses the one during initial loading.
        /// </summary>
        public event EventHandler OnSave;
    }
}
