/*
 * Adds a WPF attached behaviour that checks a location path when focus leaves a DockPanel. Setting
 * PathValidation to true on a DockPanel hooks its LostFocus event. The handler takes the panel's
 * TextBox child and passes its text to the IValidationService stored on the same panel through
 * OneStepLocationValidationService, which also shows any message. On an invalid path, focus is
 * queued back to the text box. Without the service or a TextBox child, losing focus does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
    /// <summary>
    /// Service class for the location path validation handling, implemented using attached properties.
    /// </summary>
    public static class LocationPathValidationService
    {
        /// <summary>
        /// This property declaration is used only for validation of the location path when the value changed from TextBox (or from UI controls that don't raise a SelectionChanged event) 
        /// </summary>
        #region Dependency Properties

        public static readonly DependencyProperty PathValidationProperty =
            DependencyProperty.RegisterAttached("PathValidation", typeof(bool), typeof(LocationPathValidationService),
            new PropertyMetadata(false, OnPathValidationChanged));

        public static readonly DependencyProperty OneStepLocationValidationServiceProperty = DependencyProperty.Register("OneStepLocationValidationService",
            typeof(IValidationService), typeof(LocationPathValidationService));

        #endregion
        #region  Dependency Properties Accessors

        public static bool GetPathValidation(DependencyObject depObj)
        {
            return (bool)depObj.GetValue(PathValidationProperty);
        }

        public static void SetPathValidation(DependencyObject depObj, bool value)
        {
            depObj.SetValue(PathValidationProperty, value);
        }

        public static IValidationService GetOneStepLocationValidationService(DependencyObject depObj)
        {
            return (IValidationService)depObj.GetValue(OneStepLocationValidationServiceProperty);
        }

        public static void SetOneStepLocationValidationService(DependencyObject depObj, IValidationService value)
        {
            depObj.SetValue(OneStepLocationValidationServiceProperty, value);
        }

        private static void OnPathValidationChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            // The callback fires only when the value changes, and only a DockPanel receiving true
            // is wired; setting it back to false leaves an existing subscription in place.
            if (depObj is DockPanel dockPanel && (bool)e.NewValue)
            {
                dockPanel.Tag = false;
                // Removing before adding keeps a single subscription when the value goes true,
                // false, true, so validation runs once per focus loss.
                dockPanel.LostFocus -= DockPanel_LostFocus;
                dockPanel.LostFocus += DockPanel_LostFocus;
            }
        }

        private static void DockPanel_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is DockPanel dp)
            {
                TextBox tbx = null;
                // The loop does not stop at the first match, so with several TextBox children the
                // last one is validated.
                foreach (var item in dp.Children)
                {
                    if (item is TextBox)
                    {
                        tbx = item as TextBox;
                    }
                }
                if (tbx != null)
                {
                    // LostFocus bubbles up from the panel's children, so this also runs when focus
                    // moves between controls inside the panel; a missing service gives null from
                    // the as-cast and skips the check.
                    var validationService = dp.GetValue(OneStepLocationValidationServiceProperty) as IValidationService;
                    if (validationService != null && !validationService.IsValidLocationPath(tbx.Text, "", displayMessage: true))
                    {
                        //focus back on the textbox, if the current selection is invalid
                        tbx.Dispatcher.BeginInvoke(() =>
                        {
                            // Focus is set through the dispatcher so it runs after the current
                            // focus change has finished, not inside it.
                            tbx.Focus();
                        });
                    }
                }
            }
        }
        #endregion
    }
}
