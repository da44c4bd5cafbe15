/*
 * Picks the icon image for a translation resource by its type. Machine-translation and memory
 * icons come from one shared XAML resource dictionary and termbase icons from another. LLM
 * resources are delegated by name to the connected-AI icon helper, and every other type, including
 * a null resource, yields null.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Resources
{
    internal class TranslationResourceIconHelper : ITranslationResourceIconHelper
    {
        private readonly IConnectedAiResourceIconHelper _connectedAiResourceIconHelper;

        public TranslationResourceIconHelper(IConnectedAiResourceIconHelper connectedAiResourceIconHelper)
        {
            _connectedAiResourceIconHelper = connectedAiResourceIconHelper;
        }

        /// <summary>
        /// Both dictionaries are static, so they load once per type and are shared by all
        /// instances.
        /// </summary>
        private static readonly ResourceDictionary TMIconsRD = new ResourceDictionary
        {
            Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/TranslationMemoryIcons.xaml", UriKind.RelativeOrAbsolute)
        };

        private static readonly ResourceDictionary TBIconsRD = new ResourceDictionary
        {
            Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/TermbaseIcons.xaml", UriKind.RelativeOrAbsolute)
        };

        public DrawingImage GetIcon(Resource resource)
        {
            // A null resource makes the switch value null, which falls to the default case.
            switch (resource?.Type)
            {
                case ResourceType.MT:
                    return (DrawingImage)TMIconsRD["TranslationMemory_MachineTranslation"];                
                case ResourceType.TM:
                    return (DrawingImage)TMIconsRD["TranslationMemory_CloudTM"];
                case ResourceType.TB:
                    return (DrawingImage)TBIconsRD["Termbase_CloudTermbase"];
                case ResourceType.LLM:
                    return _connectedAiResourceIconHelper.GetIcon(resource.Name);
                default:
                    return null;
            }
        }
    }
}
