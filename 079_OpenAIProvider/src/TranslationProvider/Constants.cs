/*
 * Holds two shared values for the provider: the URI scheme that provider URIs are matched against,
 * and the default system prompt.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using OpenAI.Provider.API;
using System.Runtime.CompilerServices;
namespace OpenAI.Provider.TranslationProvider
{
    public class Constants
    {
        /// <summary>
        /// A computed property, so each read concatenates the prompt resource sections again in
        /// this fixed order, separated by spaces and newlines.
        /// </summary>
        public static string DefaultSystemPrompt { get => StringResources.Prompt_Optimized_General + " \n \n" + 
                StringResources.Prompt_Optimized_Structure + " \n" + 
                StringResources.Prompt_Optimized_JSON + " \n \n" +
                StringResources.Prompt_Optimized_Guidelines + " \n" +
                StringResources.Prompt_Optimized_Determine + " \n" +
                StringResources.Prompt_Optimized_RespectXML + " \n" +
                StringResources.Prompt_Optimized_Locked + " \n" +
                StringResources.Prompt_Optimized_Terms + " \n" +
                StringResources.Prompt_Optimized_RespectJSON + " \n" +
                StringResources.Prompt_Optimized_Comment; }
        public static string ProviderUriScheme = "tradoscopilotopenai";
    }
}
