/*
 * Contract for the provider's configuration store. It is loaded and saved as a whole, and it
 * exposes provider settings, the configuration, ids of removed connections and prompts, lookups by
 * id, and an event raised on save.
 */
using OpenAI.Provider.API.Models;
using System.Collections.Generic;

namespace OpenAI.Provider.Interfaces
{
    public interface IConfigurationManager
    {
        AIProviderSettings AIProviderSettings { get; }
        AIConfiguration Configuration { get; }
        List<string> RemovedConnections { get; set; }
        List<string> RemovedPrompts { get; set; }
        void Load();
        void Save();
        ModelPrompt GetPrompt(string id);
        ModelConnection GetConnection(string id);

        event System.EventHandler OnSave;
    }
}
