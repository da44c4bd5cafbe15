/*
 * Code-behind for a language picker that keeps keyboard focus on its target-language multi-select
 * box and tags parts of that box's template for UI automation. Focus returns to the box when its
 * context menu closes or when a ReturnFocusEvent is published on the shared event aggregator.
 * After the template is applied, the box's own template is built so that its popup list and toggle
 * button can be found and given fixed automation IDs. Enter presses in the box are marked handled
 * so they don't reach the parent window.
 */
namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.View
{
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    using Garletor.Desktop.Platform.Events;
    using Garletor.Desktop.Platform.Services;
    using Garletor.MultiSelectComboBox.Themes.Generic;
    using Garletor.Platform.UI.Helpers;

    public partial class CustomLanguagesView
    {
        /// <summary>
        /// Typed as Visibility rather than bool so it can bind directly to the asterisk's
        /// Visibility; it defaults to Collapsed, which hides the asterisk.
        /// </summary>
        public static readonly DependencyProperty IsMandatoryProperty = DependencyProperty.Register(
            nameof(IsMandatory),
            typeof(Visibility),
            typeof(CustomLanguagesView),
            new PropertyMetadata(Visibility.Collapsed));

        private readonly IEventAggregator _eventAggregator;

        public CustomLanguagesView()
        {
            InitializeComponent();
            _eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
            _eventAggregator.GetEvent<ReturnFocusEvent>().Subscribe(OnFocusReturned);
            targetLanguagesBox.ContextMenuClosing += OnContextMenuClosing;
        }

        private void OnContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            targetLanguagesBox.Focus();
        }

        private void OnFocusReturned(ReturnFocusEvent e)
        {
            targetLanguagesBox.Focus();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Building the box's template first gives it visual children to search; without this
            // the lookups below could find nothing, and the automation IDs would be skipped
            // without any error.
            targetLanguagesBox.ApplyTemplate();
            var popup = (Popup)VisualTreeService.FindVisualChild<Popup>(targetLanguagesBox);
            if (popup != null)
            {
                // The list is searched from popup.Child because a popup's content lives in its own
                // visual tree, not under the combo box.
                var listbox = VisualTreeService.FindVisualChild<ListBox>(popup.Child);
                if (listbox != null)
                {
                    AutomationProperties.SetAutomationId(listbox, "MultiSelectComboBox_ExtendedListBox_Selector");
                }
            }

            var toggle = VisualTreeService.FindVisualChild<ToggleButton>(targetLanguagesBox);
            if (toggle != null)
            {
                AutomationProperties.SetAutomationId(toggle, "MultiSelectComboBox_ExtendedListBox_ToggleButton");
            }
        }

        /// <summary>
        /// Enable or disable IsMandatory asterisk visibility
        /// </summary>
        public Visibility IsMandatory
        {
            get => (Visibility)GetValue(IsMandatoryProperty);
            set => SetValue(IsMandatoryProperty, value);
        }

        private void MultiSelectComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Handle Enter key press to ensure it doesn't close the dialog. 
            // We don't want to close the dialog if the user is still adding stuff to the combo box.
            if (e.Key == Key.Return)
            {
                // mark as handled, so the parent windows won't get it
                e.Handled = true;
            }
        }
    }
}
