/*
 * Backs a modal dialog that edits a language resources template. Assigning
 * LanguageResourceTemplate forwards the template to the view model kept in the window's resources.
 * The Finish button asks about bundle errors, removes bundles that are not customized and closes
 * the dialog with a true result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views
{
    public partial class LanguageResourceSettingsWindow : Window
    {
        /// <summary>
        /// The change callback copies each new template into Model, so the view model only sees
        /// templates assigned after construction; the default null is never pushed.
        /// </summary>
        public static readonly DependencyProperty LanguageResourceTemplateProperty =
            DependencyProperty.Register("LanguageResourceTemplate", typeof(ILanguageResourcesTemplate),
                typeof(LanguageResourceSettingsWindow), new PropertyMetadata(
                    (d, e) => ((LanguageResourceSettingsWindow)d).Model.LanguageResourceTemplate =
                        (ILanguageResourcesTemplate)e.NewValue));

        public LanguageResourceSettingsWindow()
        {
            InitializeComponent();
        }

        public ILanguageResourcesTemplate LanguageResourceTemplate
        {
            get => (ILanguageResourcesTemplate)GetValue(LanguageResourceTemplateProperty);
            set => SetValue(LanguageResourceTemplateProperty, value);
        }


        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            // A bundle error does not block closing: a Yes answer carries on, while a No answer
            // returns and leaves the dialog open with nothing removed.
            if (languageResource.LanguageResourceBundles.HasErrors)
            {
                if (GlobalServices.MessageService.AskYesNoQuestion(StringResources.LanguageResourceBundleDialog_DeleteBundle,
                    StringResources.LanguageResourceBundleDialog_DeleteBundleQuestion) == Buttons.No)
                    return;
            }

            RemoveEmptyBundles();
            // Setting DialogResult closes a window shown with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }
        private void RemoveEmptyBundles()
        {

            LanguageResourceBundleCollection bundles = LanguageResourceTemplate.LanguageResourceBundles;
            // Matching bundles are first copied into a separate list because removing items while
            // enumerating the same collection would break the enumeration; a null collection
            // yields an empty list, so nothing is removed.
            List<LanguageResourceBundle> lst = bundles?.Where(b => b.IsCustomized() == false).ToList() ?? new List<LanguageResourceBundle>();
            lst.ForEach(b => bundles.Remove(b));
        }

        protected LanguageResourceSettingsViewModel Model => (LanguageResourceSettingsViewModel)Resources["ViewModel"];

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            GlobalServices.HelpService.ShowContextHelp("New_Language_Resource_Group");
        }
    }
}
