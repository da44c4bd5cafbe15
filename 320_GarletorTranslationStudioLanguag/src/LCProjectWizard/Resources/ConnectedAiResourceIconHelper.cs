/*
 * Picks the icon for a connected AI resource by testing whether its name contains one of three
 * provider names, ignoring case. It falls back to a generic icon when none match. The icons are
 * looked up by key in one XAML resource dictionary that is loaded from a pack URI.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Resources
{
    [ExcludeFromCodeCoverage]
    class ConnectedAiResourceIconHelper : IConnectedAiResourceIconHelper
    {
        private const string BedrockAi_Name = "Bedrock";
        private const string OpenAi_Name = "Azure OpenAI";
        private const string AzureAiFoundy = "Azure AI Foundry";
        private const string BedrockAi_Icon = "Bedrock_Icon";
        private const string AzureOpenAi_Icon = "AzureOpenAi_Icon";
        private const string GenericConnectedAi_Icon = "GenericConnectedAi_Icon";
        private const string AzureAiFoundry_Icon = "AzureAiFoundry_Icon";
        private const string ConnectedAiIconPath =
            "pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/ConnectedAiIcons.xaml";

        /// <summary>
        /// The dictionary is static, so it is loaded once when the type is first used and is then
        /// shared by every instance.
        /// </summary>
        private static readonly ResourceDictionary ConnectedAiIconsRD =
            new ResourceDictionary { Source = new Uri(ConnectedAiIconPath, UriKind.RelativeOrAbsolute) };

        /// <summary>
        /// The checks run in a fixed order and the first match wins, so a name containing both
        /// "Bedrock" and "Azure OpenAI" gets the Bedrock icon. For example, "azure openai gpt-4"
        /// gets the Azure OpenAI icon. The name must not be null, because IndexOf is called on it.
        /// </summary>
        public DrawingImage GetIcon(string resourceName)
        {
            if (resourceName.IndexOf(BedrockAi_Name, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return (DrawingImage)ConnectedAiIconsRD[BedrockAi_Icon];
            }

            if (resourceName.IndexOf(OpenAi_Name, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return (DrawingImage)ConnectedAiIconsRD[AzureOpenAi_Icon];
            }

            if (resourceName.IndexOf(AzureAiFoundy, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return (DrawingImage)ConnectedAiIconsRD[AzureAiFoundry_Icon];
            }
                
            return (DrawingImage)ConnectedAiIconsRD[GenericConnectedAi_Icon];
        }
    }
}
