/*
 * Maps a translation resource type to its icon drawing, looked up by key in two WPF resource
 * dictionaries loaded from the shared styles assembly. The machine translation and cloud TM icons
 * come from the translation memory dictionary, and the cloud termbase icon from the termbase
 * dictionary.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Resources
{
    internal static class ResourceIconHelper
    {
        /// <summary>
        /// These static dictionaries are loaded once and reused by every call.
        /// </summary>
        private static readonly ResourceDictionary TMIconsRD = new ResourceDictionary { Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/TranslationMemoryIcons.xaml", UriKind.RelativeOrAbsolute) };
        private static readonly ResourceDictionary TBIconsRD = new ResourceDictionary { Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/TermbaseIcons.xaml", UriKind.RelativeOrAbsolute) };

        public static DrawingImage GetIcon(ResourceType resourceType)
        {
            switch (resourceType)
            {
                case ResourceType.MT:
                    return (DrawingImage)TMIconsRD["TranslationMemory_MachineTranslation"];
                case ResourceType.TM:
                    return (DrawingImage)TMIconsRD["TranslationMemory_CloudTM"];
                case ResourceType.TB:
                    return (DrawingImage)TBIconsRD["Termbase_CloudTermbase"];
                // Any other resource type returns null, so callers must allow for a missing icon.
                default:
                    return null;
            }
        }
    }
}
