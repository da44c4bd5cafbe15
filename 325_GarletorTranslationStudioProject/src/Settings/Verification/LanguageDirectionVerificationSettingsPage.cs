/*
 * Lists language-direction verifiers as a read-only page built on the general verification page.
 * It reuses the base class's lookup to get one name/enabled pair per language-direction verifier
 * extension, forces every flag to false, and shows the names in a list view without checkboxes.
 * Save and ResetToDefaults do nothing. The metadata for the hosting settings category sits here
 * too, with a fixed id and resource defaults for name, description and icon.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Themes;
using Garletor.FileTypeSupport.Framework;
using Garletor.LanguagePlatform.Core;
using Garletor.Verification.Api;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
    internal class LanguageDirectionVerificationSettingsPage : GeneralVerificationSettingsPage
    {
        /// <summary>
        /// Separate from the base page's private control; this page builds and disposes only this
        /// one.
        /// </summary>
        private LanguageVerificationSettingsPageControl _control;
        private readonly IEventAggregator _eventAggregator;

        public LanguageDirectionVerificationSettingsPage(IEventAggregator eventAggregator) : base()
        {
            _eventAggregator = eventAggregator;
        }

        private IExtensionPoint GetVerifiersLanguageExtensionPoint()
        {
            return StudioPluginManager.PluginRegistry.GetExtensionPoint<LanguageDirectionVerifierAttribute>();
        }

        public override object GetControl()
        {
            if (_control == null)
            {
                _control = new LanguageVerificationSettingsPageControl();
                var extensionPoint = GetVerifiersLanguageExtensionPoint();
                // The pairs are new objects built from the settings, so forcing them to false
                // changes only what is displayed, not the stored Enabled values.
                var items = SetSpecificEnabledSettings(GetEnabledSettingsFromExtensionPoint(extensionPoint));
                _control.SetEnabledSettings(items);
                // Published only when the control is first built, carrying the new control
                // instance.
                _eventAggregator.Publish(new WinFormControlThemeEvent(_control));
            }

            return _control;
        }

        private List<Pair<string, bool>> SetSpecificEnabledSettings(List<Pair<string, bool>> items)
        {
            var updatedItems = new List<Pair<string, bool>>();
            foreach (var pair in items)
            {
                // The pair is changed in place, so the input list and the returned list hold the
                // same objects, all now false.
                pair.Second = false;
                updatedItems.Add(pair);
            }
       
            return updatedItems;
        }

        public override void Save()
        {
            // no need to save anything here. Checkboxes are disabled.
        }

        public override void ResetToDefaults()
        { // no need
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }
    }

    internal class LanguageVerificationSettingsPageControl : GeneralVerificationSettingsPageControl
    {
        public LanguageVerificationSettingsPageControl()
        {
            label1.Text = StringResources.LanguageVerificationSettingsPage_Description;
            // With checkboxes off, the Checked values set in SetEnabledSettings are not shown as
            // boxes.
            lvwVerifiers.CheckBoxes = false;
        }

        public override void SetEnabledSettings(List<Pair<string, bool>> items)
        {
            // Clearing first makes each call replace the list instead of appending to it.
            lvwVerifiers.Items.Clear();

            foreach (var item in items)
            {
                // add items to listview
                var lvi = new System.Windows.Forms.ListViewItem(item.First);

                lvi.Checked = item.Second;
                lvwVerifiers.Items.Add(lvi);
            }

            // The selection is cleared only when the list has items.
            if (lvwVerifiers.Items.Count > 0)
            {
                // clear the selection
                lvwVerifiers.SelectedIndices.Clear();
            }

            // Columns are sized to their header text, not to the item names.
            lvwVerifiers.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
        }
    }

    /// <summary>
    /// Id is fixed, Name, Description and Icon are settable with resource defaults, and parent id,
    /// help topic and insert positions are all empty strings.
    /// </summary>
    internal class StudioVerificationLanguageDirectionSettingsCategoryInfo : Platform.Interfaces.Settings.ISettingsPageCategoryMetadata
    {
        public string Id => "VerificationLanguageDirectionSettingsCategory";

        public string Name { get; set; } = StringResources.VerificationSettingsCategory_Name;

        public string Description { get; set; } = StringResources.VerificationSettingsCategory_Description;

        public System.Type SettingsPageCategoryType => typeof(StudioVerificationLanguageDirectionSettingsCategory);

        public string ParentSettingsPageCategoryId => string.Empty;

        public string HelpTopic => string.Empty;

        public string InsertBefore => string.Empty;

        public string InsertAfter => string.Empty;

        public bool IsRoot { get { return false; } }

        public System.Drawing.Icon Icon { get; set; } = ImageResources.Verification_Icon;
    }

}
