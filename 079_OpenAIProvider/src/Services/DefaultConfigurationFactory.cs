/*
 * Builds first-run configuration: a single selected connection with an empty API key, and a prompt
 * list read from an embedded JSON resource. CreateDefaultProviderSettings takes the prompts from
 * GetDefaultPromptsFromResource and then gives each one a fresh id and the default system prompt.
 */
using Newtonsoft.Json;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Interfaces;
using System;
using System.Collections.Generic;
using OpenAI.Provider.TranslationProvider;

namespace OpenAI.Provider.Services
{
    public class DefaultConfigurationFactory : IDefaultConfigurationFactory
    {
        private readonly EmbeddedResourceReader _resourceReader;
        public DefaultConfigurationFactory(EmbeddedResourceReader resourceReader)
        {
            _resourceReader = resourceReader;
        }

        public AIConfiguration CreateDefaultConfiguration()
        {
            // The default connection is marked Selected, so the settings service picks it when
            // building the current selection.
            ModelConnection defaultConnection = new ModelConnection()
            {
                Id = Guid.NewGuid().ToString(),
                Name = "gpt-3.5-turbo",
                Endpoint = "https://api.openai.com/v1/chat/completion",
                Provider = "OpenAI",
                ApiKey = string.Empty,
                Model = "gpt-3.5-turbo",
                ModelType = "Chat Completions",
                Temperature = 75,
                Selected = true
            };

            return new AIConfiguration()
            {
                Connections = new List<ModelConnection>() { defaultConnection },
            };
        }

        public AIProviderSettings CreateDefaultProviderSettings()
        {
            List<ModelPrompt> prompts = GetDefaultPromptsFromResource();
            foreach (var prompt in prompts)
            {
                // Every prompt gets a new id here, replacing ids from the resource or those
                // assigned while reading it.
                prompt.Id = Guid.NewGuid().ToString();
                prompt.SystemText = Constants.DefaultSystemPrompt;
            }

            return new AIProviderSettings()
            {
                Prompts = prompts
            };
        }

        /// <summary>
        /// legacyPrompts selects the alternate resource name. Any exception while reading, parsing
        /// or walking the prompts is swallowed and yields an empty list, so the result is never
        /// null.
        /// </summary>
        public List<ModelPrompt> GetDefaultPromptsFromResource(bool legacyPrompts = false)
        {
            try
            {
                string resourceFileName = legacyPrompts ? "OpenAI.Provider.DefaultLegacyPrompts.json" : "OpenAI.Provider.DefaultPrompts.json";
                string promptsJson = _resourceReader.ReadResourceAsString(resourceFileName);
                AIProviderSettings defaultProviderSettings = JsonConvert.DeserializeObject<AIProviderSettings>(promptsJson);

                // Assign Guid ID's to prompts that have none
                foreach (var prompt in defaultProviderSettings.Prompts)
                {
                    // Only prompts without an id get a new Guid; ids present in the resource are
                    // kept.
                    if (string.IsNullOrEmpty(prompt.Id))
                    {
                        prompt.Id = Guid.NewGuid().ToString();
                    }
                }

                return defaultProviderSettings?.Prompts ?? new List<ModelPrompt>();
            }
            catch { }

            return new List<ModelPrompt>();
        }
    }
}
