/*
 * Runs a modal wizard that configures a file type definition, with a file type information page
 * first and then one page for each extra configuring control supplied by the file type creator or
 * through AddAdditionalPage. Configure first pulls pages from the creator into a dictionary keyed
 * by page id and builds the wizard around a shared data object. It then places each page's control
 * in the static WizardPageControlBank under the same id. The bank is emptied before and after
 * ShowDialog, so it holds controls only while a wizard is open. Configure returns true only when
 * the dialog ends with OK.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class WizardFileTypeConfigurer
    {
        /// <summary>
        /// Source of the extra wizard pages, asked for them at the start of each Configure call.
        /// </summary>
        private readonly IFileTypeCreator _fileTypeCreator;
        /// <summary>
        /// The same id also keys the page's control in WizardPageControlBank.
        /// </summary>
        private readonly Dictionary<string, PageInfo> _additionalControls = new Dictionary<string, PageInfo>();

        public WizardFileTypeConfigurer(IFileTypeCreator fileTypeCreator)
        {
            _fileTypeCreator = fileTypeCreator;
        }

        /// <summary>
        /// The profile, definitions and flag reach the pages only through the
        /// WizardFileTypeConfigurerData object built below.
        /// </summary>
        public bool Configure(FileTypeProfile fileTypeProfile, IFileTypeDefinition fileTypeDefinition, List<IFileTypeDefinition> fileTypeDefinitionList, IEnumerable<IFileTypeDefinition> missingStandardFileTypes, ISettingsBundle settingsBundle, bool createdFromSettings)
        {
            AddAdditionalPages(settingsBundle);

            var data = new WizardFileTypeConfigurerData
            {
                FileTypeProfile = fileTypeProfile,
                FileTypeDefinition = fileTypeDefinition,
                FileTypeDefinitionList = fileTypeDefinitionList,
                MissingStandardFileTypes = missingStandardFileTypes,
                CreatedFromSettings = createdFromSettings
            };

            // Sizes are in pixels; width can shrink from 850 to 700, but height cannot shrink
            // because MinHeight equals Height.
            var wizardSettings = new WizardSettings
            {
                Width = 850,
                Height = 680,
                MinWidth = 700,
                MinHeight = 680
            };

            var wizardBuilder = new WizardBuilder<WizardFileTypeConfigurerData>();
            // With zero or one extra page the wizard has at most two pages and uses the plain
            // screen, while two extra pages (three in total) or more get the screen with a
            // progress header.
            if (_additionalControls.Count <= 1)
            {
                wizardBuilder.BuildWizardScreen(wizardSettings);
            }
            else
            {
                wizardBuilder.BuildWizardScreenWithProgressHeader(wizardSettings, false);
            }

            // file type information page
            wizardBuilder.AddPage(new Garletor.Desktop.Platform.Wizard.WizardPageReference<WizardFileTypeConfigurerData, WizardPageFilterDefinitionSettings>(
                "WizardFileType_FileTypeInformation",
                StringResources.WizardFileType_FileTypeInformation_Name,
                StringResources.WizardFileType_FileTypeInformation_Description,
                StringResources.FilterAdministratorSettingsCategory,
                "Create_File_Type_Wizard_File_Type_Information"));

            // Extra pages follow the information page in dictionary enumeration order, and all use
            // the same page type, so the page id is the only per-page link to the control
            // registered in WizardPageControlBank below.
            foreach (var additionalControl in _additionalControls.Values)
            {
                wizardBuilder.AddPage(
                    new Garletor.Desktop.Platform.Wizard.WizardPageReference<WizardFileTypeConfigurerData, WizardPageGeneralControl>(
                        additionalControl.Id,
                        additionalControl.Name,
                        additionalControl.Description,
                        StringResources.FilterAdministratorSettingsCategory,
                        additionalControl.HelpTopic));
            }

            var wizard = wizardBuilder.BuildWizard("WizardFileType", StringResources.WizardFileType_Title, data, null);

            // The bank is static and AddControl throws on a duplicate key, so it is emptied first;
            // the ids come from dictionary keys and are unique within one call.
            WizardPageControlBank.Clear();
            foreach (var key in _additionalControls.Keys)
            {
                WizardPageControlBank.AddControl(key, _additionalControls[key].Control);
            }

            // Modal call, owned by the studio's active window.
            var result = wizard.ShowDialog(Garletor.Desktop.Platform.StudioPlatform.Studio.ActiveWindow.NativeWindow);

            // Emptying again after the dialog releases this call's controls whatever result the
            // wizard closed with.
            WizardPageControlBank.Clear();

            if (result != Garletor.Desktop.Platform.Wizard.WizardDialogResult.OK)
            {
                return false;
            }

            if (settingsBundle != null)
            {
                var settings = settingsBundle.GetSettingsGroup(fileTypeProfile.FileTypeDefinitionId);
            }

            return true;
        }

        private void AddAdditionalPages(ISettingsBundle settingsBundle)
        {
            // Creator pages go through AddAdditionalPage, so a page whose id is already present
            // replaces the earlier one.
            var pages = _fileTypeCreator.CreateWizardPages(settingsBundle);
            foreach (var page in pages)
            {
                AddAdditionalPage(page.Id, page.Name, page.Description, page.HelpTopic, page.Control);
            }
        }

        /// <summary>
        /// Each page id identifies one page; a repeated id replaces the earlier page, including on a
        /// second Configure call on the same instance.
        /// </summary>
        public void AddAdditionalPage(string id, string name, string description, string helpTopic, IFileTypeDefinitionConfiguringControl control)
        {
            _additionalControls[id] = new PageInfo
            {
                Id = id,
                Name = name,
                Description = description,
                HelpTopic = helpTopic,
                Control = control
            };
        }
    }

    /// <summary>
    /// Shared store of configuring controls by page id, filled by Configure only while its dialog
    /// is open.
    /// </summary>
    static class WizardPageControlBank
    {
        private static readonly Dictionary<string, IFileTypeDefinitionConfiguringControl> _items = new Dictionary<string, IFileTypeDefinitionConfiguringControl>();

        public static void Clear()
        {
            _items.Clear();
        }

        public static void AddControl(string id, IFileTypeDefinitionConfiguringControl control)
        {
            // Dictionary.Add throws ArgumentException on a duplicate id.
            _items.Add(id, control);
        }

        public static IFileTypeDefinitionConfiguringControl GetControl(string id)
        {
            // The indexer throws KeyNotFoundException for an id not added since the last Clear.
            return _items[id];
        }
    }

    /// <summary>
    /// One extra page's wizard metadata together with the control that configures the file type on
    /// that page.
    /// </summary>
    class PageInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string HelpTopic { get; set; }
        public IFileTypeDefinitionConfiguringControl Control { get; set; }
    }

}
