/*
 * Supplies the batch-processing project settings page and the metadata that places its category in
 * the settings tree. GetControl builds the view, the view model and the settings group together on
 * its first call and wires the view model in as DataContext. ResetToDefaults, Save and Cancel use
 * the fields that GetControl set, so GetControl must have run first. Reset and Save go through the
 * view model, while Cancel goes straight to the settings group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Platform.Interfaces.Settings;
using Garletor.ProjectApi.Settings;
using ProjectConfigurationMode = Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class BatchProcessingSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private object _view; // a BatchProcessingGeneralView: kept untyped, so that the page loads where WPF does not
        private BatchProcessingGeneralViewModel _viewModel;
        private BatchProcessingGeneralSettings _settings;

        public override object GetControl()
        {
            // Only the first call builds the view; later calls return the same instance.
            if (_view == null)
            {
                _settings = SettingsBundle.GetSettingsGroup<BatchProcessingGeneralSettings>();
                _view = new BatchProcessingGeneralView();
                _viewModel = new BatchProcessingGeneralViewModel(_settings);
                ((BatchProcessingGeneralView)_view).DataContext = _viewModel;
            }
            return _view;
        }

        public override bool HasDefaultSettings => true;

        public override void ResetToDefaults()
        {
            _viewModel.Reset();
        }

        public override void Save()
        {
            _viewModel.Save();
        }

        public override void Cancel()
        {
            // Only pending edits on the settings group are discarded; the view model's property
            // values stay as they are.
            _settings.CancelEdit();
        }

        public override void Dispose()
        {
            // With _view null again, a later GetControl builds a new view and view model;
            // _settings is kept.
            _viewModel = null;
            _view = null;
        }
    }

    internal class BatchProcessingSettingsPageCategoryInfo : IProjectSettingsPageCategoryMetadata
    {
        public string Id => "BatchProcessingSettingsCategory";

        public string Name { get; set; } = StringResources.BatchProcessingSettingsCategory_Name;

        public string ParentSettingsPageCategoryId => "LanguageDirection_Category";

        public string Description { get; set; } = StringResources.BatchProcessingSettingsCategory_Description;

        public string HelpTopic => string.Empty;

        public string InsertBefore => null;

        /// <summary>
        /// The category sits under LanguageDirection_Category, after the translation memory
        /// category.
        /// </summary>
        public string InsertAfter => "TranslationMemorySettings_Category";

        public Icon Icon { get; set; } = ImageResources.BatchProcessing;

        public Type SettingsPageCategoryType => typeof(BatchProcessingSettingsPageCategory);
        public ProjectConfigurationMode Mode => (ProjectConfigurationMode)15;
        public bool IsRoot => false;
    }
}
