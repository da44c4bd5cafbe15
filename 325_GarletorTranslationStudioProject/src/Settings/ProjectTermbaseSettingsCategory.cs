/*
 * Adds a termbase category to project settings and manages how its termbase edits are applied,
 * saved or rolled back. The metadata class gives the category a fixed id, a name, description and
 * icon from resources, and the Both configuration mode, and links to the category type. The
 * category exposes a working copy of the project's termbase configuration, made on first access.
 * ApplyChanges writes that copy into the project and keeps a snapshot of the earlier state. Save
 * commits and clears both, and Cancel drops the working copy and restores the snapshot if there is
 * one.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Controls;
using Garletor.ProjectApi;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Metadata that describes the category and names the class that implements it.
    /// </summary>
    class ProjectTermbaseSettingsCategoryInfo : Garletor.Platform.Interfaces.Settings.IProjectSettingsPageCategoryMetadata
    {    
        public string Id { get { return "ProjectTermbaseSettingsCategory"; } }
        public string Name { get; set; } = StringResources.ProjectTermbaseSettingsCategory_Name;
        public string Description { get; set; } = StringResources.ProjectTermbaseSettingsCategory_Description;
        public System.Type SettingsPageCategoryType { get { return typeof(ProjectTermbaseSettingsCategory); } }
        public System.Drawing.Icon Icon { get; set; } = ImageResources.Termbase;
        public string ParentSettingsPageCategoryId { get { return string.Empty; } }
        public string HelpTopic { get { return string.Empty; } }
        public string InsertBefore { get { return string.Empty; } }
        public string InsertAfter { get { return string.Empty; } }
        public bool IsRoot { get { return false; } }
        public Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode Mode { get { return Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode.Both; } }
    }

    public class ProjectTermbaseSettingsCategory : AbstractProjectConfigurationSettingsCategory
    {        
        /// <summary>
        /// Working copy being edited; null means no edit has started since the last Save or Cancel.
        /// </summary>
        IProjectTermbaseConfiguration _termbaseConfiguration;
        public IProjectTermbaseConfiguration TermbaseConfiguration
        {
            get
            {
                // The copy is made on first access, so edits stay off the project's configuration
                // until ApplyChanges or Save assigns it.
                if (_termbaseConfiguration == null)
                    _termbaseConfiguration = ProjectConfiguration.TermbaseConfiguration.Copy();
                return _termbaseConfiguration;
            }
        }

        /// <summary>
        /// Project termbase configuration as it was before the first ApplyChanges, used by Cancel
        /// to roll back.
        /// </summary>
        IProjectTermbaseConfiguration _cachedTermbaseConfigurationForCanncel;

        /// <summary>
        /// Called when changes are to be applied.
        /// </summary>
        public void ApplyChanges()
        {
            if (_termbaseConfiguration != null)
            {
                // Only the first apply takes a snapshot, so applying twice and then cancelling
                // restores the state from before the first apply.
                if (_cachedTermbaseConfigurationForCanncel == null)
                    _cachedTermbaseConfigurationForCanncel = ProjectConfiguration.TermbaseConfiguration.Copy();

                ProjectConfiguration.TermbaseConfiguration = _termbaseConfiguration;

            }
            
        }

        /// <summary>
        /// Called when changes are to be saved.
        /// </summary>
        public void Save()
        {
            // Clearing the snapshot first means a Cancel after Save has nothing to restore, so
            // saved changes stay in place.
            _cachedTermbaseConfigurationForCanncel = null;
            if (_termbaseConfiguration != null)
            {
                ProjectConfiguration.TermbaseConfiguration = _termbaseConfiguration;
                // The change event is published only when Project is non-null.
                if (Project != null)
                    Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<Garletor.Desktop.Platform.Services.IEventAggregator>().Publish(new Garletor.ProjectApi.Events.ProjectTermbaseConfigChangedEvent());
                // The next read of TermbaseConfiguration makes a fresh copy from the saved
                // configuration.
                _termbaseConfiguration = null;
            }
        }

        /// <summary>
        /// Called when changes are to be discarded. Note that this method
        /// can be called without ever having called Save().
        /// </summary>
        public void Cancel()
        {
            _termbaseConfiguration = null;
            // Without a prior ApplyChanges there is no snapshot, and the project's configuration
            // is left unchanged.
            if (_cachedTermbaseConfigurationForCanncel != null)
            {
                ProjectConfiguration.TermbaseConfiguration = _cachedTermbaseConfigurationForCanncel;
                _cachedTermbaseConfigurationForCanncel = null;
            }
        }
        /// <summary>
        /// Registers three settings pages, each given this category's ProjectConfiguration.
        /// </summary>
        protected override void OnInit(ISettingsPageCategorySite site)
        {
            base.OnInit(site);

            AddSettingsPage(
               new ProjectConfigurationSettingsPageReference<ProjectTermbaseSettingsPage>(
                   "ProjectTermbaseSettingsPage",
                   StringResources.ProjectTermbaseSettingsPage_Name,
                   StringResources.ProjectTermbaseSettingsPage_Description,
                   "Termbases",
                   this.ProjectConfiguration)
                );
            AddSettingsPage(
              new ProjectConfigurationSettingsPageReference<ProjectTermbaseRecognitionSettingsPage>(
                  "ProjectTermbaseRecognitionSettingsPage",
                  StringResources.ProjectTermbaseRecognitionSettingsPage_Name,
                  StringResources.ProjectTermbaseRecognitionSettingsPage_Description,
                  "Recognition_Options",
                  this.ProjectConfiguration)
               );

			AddSettingsPage(
				new ProjectConfigurationSettingsPageReference<Terminology.ProjectTermbaseFieldsSettingsPage>(
					"ProjectTermbaseFieldsSettingsPage",
					StringResources.ProjectTermbaseFieldsSettingsPage_Name,
					StringResources.ProjectTermbaseFieldsSettingsPage_Description,
					"Recognition_Options",
					this.ProjectConfiguration)
			 );
		}
    }
}
