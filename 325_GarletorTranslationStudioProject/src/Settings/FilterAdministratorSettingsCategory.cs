/*
 * Keeps the list of file types that a file type manager offers, with a settings category for each
 * listed type, and turns edits back into a file type manager configuration. A derived class calls
 * LoadFileTypeConfiguration, which stores the managers, the configuration and the bundle, adds the
 * general page and builds the list. The remove, move and add methods keep
 * FileTypeDefinitionProfileItemList, MissingStandardFileTypeDefinitions and the child categories
 * in step, and CreateFilterManagerConfigurationList writes the result. Categories are found again
 * by file type definition id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// The file types of a file type manager, in the order they are tried: a general page that lists them and a
    /// category for each with its own pages. Changes go to the manager's definitions and, through
    /// <see cref="CreateFilterManagerConfigurationList"/>, to the file type manager configuration.
    /// </summary>
    public abstract class FilterAdministratorSettingsCategory : AbstractSettingsPageCategory
    {
        private readonly ISettingsSyncronizer _settingsSyncronizer;
        private readonly IEnumerable<IFilterSettingsPage> _filterSettingsPages;
        /// <summary>
        /// Set only by LoadFileTypeConfiguration; the members that use these fields need it to have
        /// run first.
        /// </summary>
        private IFileTypeManagerConfiguration _configuration;
        private IFileTypeManager _fileTypeManager;
        private IFileTypeManager _standardFileTypeManager;
        private ISettingsBundle _settingsBundle;
        private ISettingsPageReference _generalSettingsPage;

        protected FilterAdministratorSettingsCategory(ISettingsSyncronizer settingsSyncronizer, IEnumerable<IFilterSettingsPage> filterSettingsPages)
        {
            _settingsSyncronizer = settingsSyncronizer;
            _filterSettingsPages = filterSettingsPages;
        }

        /// <summary>
        /// The file types listed, in order.
        /// </summary>
        public List<FileTypeDefinitionProfileItem> FileTypeDefinitionProfileItemList { get; } = new List<FileTypeDefinitionProfileItem>();

        /// <summary>
        /// The standard file types not listed (removed), which can be added again.
        /// </summary>
        public List<IFileTypeDefinition> MissingStandardFileTypeDefinitions { get; } = new List<IFileTypeDefinition>();

        public IFileTypeManager GetFileTypeManager()
        {
            return _fileTypeManager;
        }

        /// <summary>
        /// Lists the file types of the manager, brought in line with the configuration the settings hold, with the
        /// general page first.
        /// </summary>
        protected void LoadFileTypeConfiguration(IFileTypeManagerConfiguration configuration, IFileTypeManager fileTypeManager,
            IFileTypeManager standardFileTypeManager, ISettingsBundle settingsBundle)
        {
            _configuration = configuration;
            _fileTypeManager = fileTypeManager;
            _standardFileTypeManager = standardFileTypeManager;
            _settingsBundle = settingsBundle;
            _generalSettingsPage = CreateGeneralSettingsPageReference();
            // The general page is added before any file type category, so it comes first.
            AddSettingsPage(_generalSettingsPage);
            LoadFileTypes();
        }

        /// <summary>
        /// The page that lists the file types.
        /// </summary>
        protected virtual ISettingsPageReference CreateGeneralSettingsPageReference()
        {
            return new SettingsPageReference<GeneralSettingsPage>("GeneralSettingsPage", StringResources.GeneralSettingsPage_Name,
                StringResources.GeneralSettingsPage_Description, "File_Types");
        }

        private void LoadFileTypes()
        {
            // Drops the categories of the previous list before clearing it, so that a reload, as
            // from ResetToDefaults, leaves no stale categories.
            foreach (var item in FileTypeDefinitionProfileItemList)
            {
                RemoveSettingsPageCategory(SettingsPageCategories[item.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id]);
            }
            FileTypeDefinitionProfileItemList.Clear();
            MissingStandardFileTypeDefinitions.Clear();
            if (_settingsBundle != null)
            {
                // Applies the settings bundle to the manager first, so the definitions read below
                // reflect the settings.
                _settingsSyncronizer.SyncFileTypeManagerSettings(_fileTypeManager, _settingsBundle);
            }
            foreach (var definition in _fileTypeManager.FileTypeDefinitions)
            {
                if (!ListsFileType(definition))
                {
                    continue;
                }
                // A type marked removed is not listed but kept as missing, so it can be added
                // back.
                if (definition.FileTypeInformation.Removed)
                {
                    MissingStandardFileTypeDefinitions.Add(definition);
                    continue;
                }
                var item = new FileTypeDefinitionProfileItem { FileTypeDefinition = definition, Profile = ProfileOf(definition) };
                FileTypeDefinitionProfileItemList.Add(item);
                AddSettingsPageCategory(CreateCategoryReference(item));
            }
            // Standard types the manager lacks altogether also count as missing: a standard type
            // deleted from the manager shows among those that can be added again.
            foreach (var definition in _standardFileTypeManager.FileTypeDefinitions)
            {
                if (ListsFileType(definition) && _fileTypeManager.FindFileTypeDefinition(definition.FileTypeInformation.FileTypeDefinitionId) == null)
                {
                    MissingStandardFileTypeDefinitions.Add(definition);
                }
            }
        }

        /// <summary>
        /// Whether the category lists the file type: this one the file types of documents, not those that only
        /// process embedded content.
        /// </summary>
        protected virtual bool ListsFileType(IFileTypeDefinition definition)
        {
            return !(definition.ComponentBuilder is ISubContentComponentBuilder);
        }

        private FileTypeProfile ProfileOf(IFileTypeDefinition definition)
        {
            var id = definition.FileTypeInformation.FileTypeDefinitionId.Id;
            // Null when the configuration holds no item for this id.
            return _configuration.FirstOrDefault(item => item.FileTypeDefinitionId == id)?.Profile;
        }

        private FilterDefinitionSettingsCategoryReference CreateCategoryReference(FileTypeDefinitionProfileItem item)
        {
            // The category is keyed by the definition id, which the remove and move methods use to
            // find it again.
            return new FilterDefinitionSettingsCategoryReference(item.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id, item, true, _filterSettingsPages)
            {
                FilterAdministratorSettingsCategory = this,
                Parent = Site.Reference
            };
        }

        public virtual bool CanRemoveFileTypeDefinitionProfileItem(FileTypeDefinitionProfileItem fileTypeDefinitionProfileListItem)
        {
            return true;
        }

        public void RemoveFileTypeDefinitionProfileItem(int listViewIndex, FileTypeDefinitionProfileItem fileTypeDefinitionProfileItem)
        {
            // The removed type moves to the missing list so AddFileTypeDefinitionProfileItem can
            // bring it back; its definition stays in the manager.
            FileTypeDefinitionProfileItemList.Remove(fileTypeDefinitionProfileItem);
            MissingStandardFileTypeDefinitions.Add(fileTypeDefinitionProfileItem.FileTypeDefinition);
            RemoveSettingsPageCategory(SettingsPageCategories[fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id]);
        }

        public void MoveFileTypeDefinitionProfileItem(int fromListViewIndex, int toListViewIndex, FileTypeDefinitionProfileItem fileTypeDefinitionProfileItem)
        {
            // Removing first shifts later items, so toListViewIndex is a position in the list
            // after the removal. The category moves by the same offset from its own index: moving
            // item 1 to 3 moves a category at index 4 to 6. This keeps both in step while the
            // categories follow the list's order.
            FileTypeDefinitionProfileItemList.RemoveAt(fromListViewIndex);
            FileTypeDefinitionProfileItemList.Insert(toListViewIndex, fileTypeDefinitionProfileItem);
            var category = SettingsPageCategories[fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id];
            MoveSettingsPageCategory(SettingsPageCategories.IndexOf(category), SettingsPageCategories.IndexOf(category) + toListViewIndex - fromListViewIndex);
        }

        public void AddFileTypeDefinitionProfileItem(FileTypeDefinitionProfileItem fileTypeDefinitionProfileItem, int listViewIndex)
        {
            FileTypeDefinitionProfileItemList.Insert(listViewIndex, fileTypeDefinitionProfileItem);
            MissingStandardFileTypeDefinitions.Remove(fileTypeDefinitionProfileItem.FileTypeDefinition);
            // A definition taken from the standard manager may be absent from this manager, so it
            // is added before its category is inserted.
            if (_fileTypeManager.FindFileTypeDefinition(fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId) == null)
            {
                _fileTypeManager.AddFileTypeDefinition(fileTypeDefinitionProfileItem.FileTypeDefinition);
            }
            InsertSettingsPageCategory(listViewIndex, CreateCategoryReference(fileTypeDefinitionProfileItem));
        }

        /// <summary>
        /// Lists the manager's file types again as they are without the configuration the settings hold.
        /// </summary>
        public virtual void ResetToDefaults()
        {
            // The emptied configuration is saved into the bundle first, when there is a bundle, so
            // it is written before LoadFileTypes syncs the manager from that bundle.
            _configuration.Clear();
            if (_settingsBundle != null)
            {
                _configuration.SaveConfigurationData(_settingsBundle);
            }
            // ToList takes a snapshot of both lists, because LoadFileTypes clears
            // MissingStandardFileTypeDefinitions; every type, listed or missing, is enabled and
            // unmarked as removed.
            foreach (var definition in _fileTypeManager.FileTypeDefinitions.Concat(MissingStandardFileTypeDefinitions).ToList())
            {
                definition.FileTypeInformation.Enabled = true;
                definition.FileTypeInformation.Removed = false;
            }
            LoadFileTypes();
            // Only an initialized general page is refreshed; it may be either page type, and the
            // as casts skip the other.
            if (_generalSettingsPage.IsInitialized)
            {
                (_generalSettingsPage.SettingsPage as GeneralSettingsPage)?.LoadFilterConfiguration();
                (_generalSettingsPage.SettingsPage as SubContentSettingsPage)?.LoadFilterConfiguration();
            }
        }

        /// <summary>
        /// Writes the file types listed (in order, enabled or not, with their profiles) and those removed into the
        /// file type manager configuration.
        /// </summary>
        protected void CreateFilterManagerConfigurationList()
        {
            // Rebuilt from scratch: the listed types in list order with their enabled and hidden
            // state and profile, then the missing ones, disabled, without a profile, and with true
            // for the flag that listed ones have false.
            _configuration.Clear();
            foreach (var item in FileTypeDefinitionProfileItemList)
            {
                var information = item.FileTypeDefinition.FileTypeInformation;
                _configuration.Add(new FileTypeManagerConfigurationItem(information.FileTypeDefinitionId.Id, information.Enabled, information.Hidden, false, item.Profile));
            }
            foreach (var definition in MissingStandardFileTypeDefinitions)
            {
                _configuration.Add(new FileTypeManagerConfigurationItem(definition.FileTypeInformation.FileTypeDefinitionId.Id, false, definition.FileTypeInformation.Hidden, true, null));
            }
        }
    }
}
