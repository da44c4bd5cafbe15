/*
 * Handles double-clicks for a view bound to a custom task sequence item. A double-click on the
 * available list adds the selected task, and one on the selected list removes it. Each happens
 * only when the matching button is enabled. The add is queued on the dispatcher so it runs after
 * the current input event, while the removal runs at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.Tasks.SelectTaskTemplate
{
    /// <summary>
    /// Interaction logic for CustomTaskTemplateView.xaml
    /// </summary>
    public partial class CustomTaskTemplateView : UserControl
    {
        public CustomTaskTemplateView()
        {
            InitializeComponent();
        }

        private void AvailableList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With any other data context, the double-click does nothing.
            var vm = DataContext as CustomTaskTemplateItem;
            if (vm != null && vm.IsEnabledAddButton)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    vm.CommandAddSelectedTask.Execute(null);
                }));
            }
        }

        private void SelectedList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var vm = DataContext as CustomTaskTemplateItem;
            if (vm != null && vm.IsEnabledRemoveButton)
            {
                vm.CommandRemoveSelectedTask.Execute(null);
            }
        }
    }
}
