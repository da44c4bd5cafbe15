using System.Windows;
using Garletor.Desktop.Common;
using System.Windows.Controls;
using System.Windows.Data;
using Garletor.Core.Globalization;
using Garletor.Platform.UI.FlagsControls;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
    /// <summary>
    /// Service class for the source language selection handling, implemented using attached properties.
    /// </summary>
    public static class SourceLanguageSelectionValidationService
    {
        ///<summary>
        /// OneStepValidationService attached property is used in the SelectionValidation attached property implementation
        /// </summary>
        #region Attached Properties

        public static readonly DependencyProperty SelectionValidationProperty =
            DependencyProperty.RegisterAttached("SelectionValidation", typeof(bool), typeof(SourceLanguageSelectionValidationService),
            new PropertyMetadata(false, OnSelectionValidationChanged));

        /// <summary>
        /// Typed as ValidationService, as are the accessors below; reads in the handler use
        /// GetValue directly with an as-cast, so a missing value yields null and skips language
        /// validation.
        /// </summary>
        public static readonly DependencyProperty OneStepValidationServiceProperty = DependencyProperty.Register("OneStepValidationService",
            typeof(ValidationService), typeof(SourceLanguageSelectionValidationService));

        #endregion

        #region Attached Properties Accessors

        public static bool GetSelectionValidation(DependencyObject depObj)
        {
            return (bool)depObj.GetValue(SelectionValidationProperty);
        }

        public static void SetSelectionValidation(DependencyObject depObj, bool value)
        {
            depObj.SetValue(SelectionValidationProperty, value);
        }

        public static ValidationService GetOneStepValidationService(DependencyObject depObj)
        {
            return (ValidationService)depObj.GetValue(OneStepValidationServiceProperty);
        }

        public static void SetOneStepValidationService(DependencyObject depObj, ValidationService value)
        {
            depObj.SetValue(OneStepValidationServiceProperty, value);
        }

        /// <summary>
        /// OnSelectionValidationChanged property changed handler, subscribes for the SelectionChanged event
        /// </summary>
        /// <param name="depObj">DependencyObject carrying the value</param>
        /// <param name="e">DependencyPropertyChangedEventArgs containing the event args</param>
        private static void OnSelectionValidationChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            if (depObj is ComboBox cBox && (bool)e.NewValue)
            {
                // Tag acts as a reentrancy guard: false means user changes are validated, true
                // means a change is being undone and must be ignored.
                cBox.Tag = false;
                // Unsubscribing first keeps a single handler when SelectionValidation is set true
                // repeatedly.
                cBox.SelectionChanged -= ComboBox_SelectionChanged;
                cBox.SelectionChanged += ComboBox_SelectionChanged;
            }
        }

        /// <summary>
        /// ComboBox SelectionChanged event handler, performing user interaction validations (key and mouse based interaction)
        /// </summary>
        /// <param name="sender">object (ComboBox)</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private static void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox comboBox)
            {
                // Skips the SelectionChanged that CancelSelection itself triggers through
                // UpdateTarget.
                if (!(bool)comboBox.Tag)
                {
                    // Only mouse or keyboard driven changes are validated; changes made from code
                    // or through the binding pass without pushing to the source.
                    if (comboBox.IsMouseCaptured || comboBox.IsKeyboardFocused)
                    {
                        var bndExp = comboBox.GetBindingExpression(ComboBox.SelectedItemProperty);
                        var validationService = comboBox.GetValue(OneStepValidationServiceProperty) as ValidationService;
                        var flag = comboBox.SelectedValue as Garletor.Desktop.Common.Flag;
                        // An empty selection is rolled back to the bound value instead of clearing
                        // the source.
                        if (e.AddedItems.Count == 0)
                        {
                            CancelSelection(comboBox, bndExp);
                            return;
                        }
                        // Assumes SelectedValue is a Flag whenever something was added; the null
                        // argument and true are passed as the service expects for the source
                        // language check.
                        if (validationService != null && !validationService.IsValidSourceLanguage(new Language(flag.IsoCode), null, true))
                        {
                            CancelSelection(comboBox, bndExp);
                            return;
                        }
                        // The binding is only pushed here, after validation, so an invalid
                        // language never reaches the source.
                        bndExp?.UpdateSource();
                    }
                }
            }
        }

        /// <summary>
        /// Provide the behaviour required for the invalid selection
        /// In case of an invalid selection, the selection event is cancelled, the binding source is  updated with the target value and the Tag is set to false, allowing for another selection event,
        /// that is going to be raised by the TargetUpdated
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="bndExp"></param>
        private static void CancelSelection(ComboBox comboBox, BindingExpression bndExp)
        {
            // Order matters: Tag must be true before UpdateTarget so the resulting
            // SelectionChanged is ignored, and reset afterwards so the next user change is
            // validated again.
            comboBox.Tag = true;
            bndExp?.UpdateTarget();
            comboBox.Tag = false;
        }
        #endregion
    }
}
