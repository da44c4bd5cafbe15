/*
 * Contract for building first-run configuration and provider settings, and for reading the default
 * prompt list from resources, with an optional legacy prompt set.
 */
using OpenAI.Provider.API.Models;
using System.Collections.Generic;

namespace OpenAI.Provider.Interfaces
{
    public interface IDefaultConfigurationFactory
    {
        AIConfiguration CreateDefaultConfiguration();
        AIProviderSettings CreateDefaultProviderSettings();
        List<ModelPrompt> GetDefaultPromptsFromResource(bool legacyPrompts = false);
    }
}
