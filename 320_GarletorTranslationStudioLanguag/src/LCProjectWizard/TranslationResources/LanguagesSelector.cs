/*
 * Picks the WPF data template for each item. A Resource whose Type is ResourceType.TB gets
 * ListWithTooltipTemplate, and any other Resource gets SourceAndTargetTemplate. Items that are not
 * a Resource fall back to the base selector.
 */
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources
{
    public class LanguagesSelector : DataTemplateSelector
    {
        public DataTemplate SourceAndTargetTemplate { get; set; }

        public DataTemplate ListWithTooltipTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is not Resource resource)
            {
                return base.SelectTemplate(item, container);
            }

            return resource.Type == ResourceType.TB ? ListWithTooltipTemplate : SourceAndTargetTemplate;
        }
    }
}
