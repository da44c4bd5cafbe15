/*
 * Chooses the item template for a target-language entry: a TargetLanguageItem whose
 * HasMoreTargetFlags is true gets ShowMoreTemplate, and anything else, null included, gets
 * DefaultTemplate. Both are looked up from the container's resources, giving null when the
 * container is not a FrameworkElement.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;


namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
    public class TargetLanguageFlagsSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            var targetLanguageMetadata = item as TargetLanguageItem;
            if (targetLanguageMetadata != null && targetLanguageMetadata.HasMoreTargetFlags)
            {
                return element?.FindResource("ShowMoreTemplate") as DataTemplate;
            }

            return element?.FindResource("DefaultTemplate") as DataTemplate;
        }
    }
}
