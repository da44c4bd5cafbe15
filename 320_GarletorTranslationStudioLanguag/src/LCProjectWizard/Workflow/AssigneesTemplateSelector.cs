/*
 * Picks the assignee cell template for a workflow task. A TaskConfiguration with at least one
 * assignee gets ComboBoxTemplate, one with none gets PlaceholderTemplate, and any other item falls
 * back to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow
{
    public class AssigneesTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PlaceholderTemplate { get; set; }
        public DataTemplate ComboBoxTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is TaskConfiguration element)
            {
                return element.Assignees.Count > 0 ? ComboBoxTemplate : PlaceholderTemplate;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
