using System.Linq;
using Garletor.Core.Package.Settings;
using Garletor.Core.Settings;

namespace Garletor.Core.Package
{
    /// <summary>
    /// Provides support for building packages.
    /// </summary>
    public class PackageProjectBuilder : IPackageProjectBuilder
    {
        /// <summary>
        /// Constructor, used when needing to edit an existing package project.
        /// </summary>
        /// <param name="existingPackageProject">An existing package project to edit.</param>
        public PackageProjectBuilder(PackageProject existingPackageProject)
        {
            // The given project is edited in place rather than copied, so changes through this
            // builder are visible to every holder of it.
            Result = existingPackageProject;
        }

        /// <summary>
        /// Constructor, used when needing to create a new package project.
        /// </summary>
        /// <param name="packageType">The PackageType of the new package project to create.</param>
        /// <param name="sourceLanguageCode">The source language code of the new package project to create.</param>
        public PackageProjectBuilder(PackageType packageType, string sourceLanguageCode)
        {
            // Only Tasks is created here. The other collections that the Add methods use must
            // already be non-null on a new PackageProject.
            Result = new PackageProject
            {
                PackageType = packageType,
                SourceLanguageCode = sourceLanguageCode,
                Tasks = new ProjectTasks()
            };
        }

        /// <summary>
        /// Gets the resulting built package project.
        /// </summary>
        public PackageProject Result { get; }

        /// <summary>
        /// Sets the general project info which is basically the project name for this package.
        /// </summary>
        /// <param name="generalProjectInfo">The project info to set.</param>
        public void SetGeneralProjectInfo(GeneralProjectInfo generalProjectInfo)
        {
            // This replaces any earlier value; it does not merge with it.
            Result.GeneralProjectInfo = generalProjectInfo;
        }

        /// <summary>
        /// Sets the termbase configuration for this package.
        /// </summary>
        /// <param name="termbaseConfiguration">The termbase configuration to set.</param>
        public void SetTermbaseConfiguration(TermbaseConfiguration termbaseConfiguration)
        {
            Result.TermbaseConfiguration = termbaseConfiguration;
        }

        /// <summary>
        /// Adds a language direction (containing a target language).
        /// </summary>
        /// <param name="languageDirection">The language direction to add.</param>
        public void AddLanguageDirection(LanguageDirection languageDirection)
        {
            // Nothing checks for duplicates, so adding the same target language twice keeps both
            // entries.
            Result.LanguageDirections.Add(languageDirection);
        }

        /// <summary>
        /// Adds a settings bundle.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle to add.</param>
        public void AddSettingsBundle(ISettingsBundle settingsBundle)
        {
            // The bundle id comes from whatever the conversion assigns. Use the overload that
            // takes a guid when tasks must refer to a known id.
            AddSettingsBundle(settingsBundle.ToSettingsBundle());
        }

        /// <summary>
        /// Adds a settings bundle, overriding the unique ID that was dynamically set when calling <see cref="AddSettingsBundle(Garletor.Core.Settings.ISettingsBundle)"/>.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle to add.</param>
        /// <param name="settingsBundleId">The settings bundle unique ID to override to with when using this package in the future for retrieving  hint
        /// for example in the case when using <see cref="Task.SettingsBundleMap"/>.</param>
        public void AddSettingsBundle(ISettingsBundle settingsBundle, System.Guid settingsBundleId)
        {
            var packageBundle = settingsBundle.ToSettingsBundle();
            // The id is set after conversion so that it overrides the one the conversion assigned.
            packageBundle.Guid = settingsBundleId;
            AddSettingsBundle(packageBundle);
        }

        /// <summary>
        /// Adds a settings bundle.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle to add.</param>
        public void AddSettingsBundle(SettingsBundle settingsBundle)
        {
            Result.SettingsBundles.Add(settingsBundle);
        }

        /// <summary>
        /// Adds an analysis band.
        /// </summary>
        /// <param name="analysisBand">The analysis band to add.</param>
        public void AddAnalysisBand(AnalysisBand analysisBand)
        {
            // Adding more than one band with the same minimum keeps both; the sort does not merge
            // them.
            Result.AnalysisBands.Add(analysisBand);

            // Need to resort them
            Result.AnalysisBands = Result.AnalysisBands.OrderBy(ab => ab.MinimumMatchValue).ToList();
        }

        /// <summary>
        /// Adds a manual task template.
        /// </summary>
        /// <param name="manualTaskTemplate">The manual task template to add.</param>
        public void AddManualTaskTemplate(ManualTaskTemplate manualTaskTemplate)
        {
            Result.ManualTaskTemplates.Add(manualTaskTemplate);
        }

        /// <summary>
        /// Adds a user.
        /// </summary>
        /// <param name="user">The user to add.</param>
        public void AddUser(User user)
        {
            Result.Users.Add(user);
        }

        /// <summary>
        /// Adds a project file.
        /// </summary>
        /// <param name="projectFile">The project file to add.</param>
        public void AddProjectFile(ProjectFile projectFile)
        {
            Result.ProjectFiles.Add(projectFile);
        }

        /// <summary>
        /// Adds a language file to a specific project file.
        /// </summary>
        /// <param name="projectFileGuid">The guid of the project file to add the language file to.</param>
        /// <param name="languageFile">The language file to add.</param>
        /// <exception cref="System.ArgumentException">Invalid ProjectFile id.</exception>
        public void AddLanguageFile(System.Guid projectFileGuid, LanguageFile languageFile)
        {
            // The file has to be added with AddProjectFile first; when guids repeat, the first
            // match wins.
            var projectFile = Result.ProjectFiles.FirstOrDefault(pf => pf.Guid == projectFileGuid);

            if (projectFile == null)
            {
                throw new System.ArgumentException("Invalid ProjectFile id.", nameof(projectFileGuid));
            }

            projectFile.LanguageFiles.Add(languageFile);
        }

        /// <summary>
        /// Adds a package task.
        /// </summary>
        /// <param name="task">The task to add.</param>
        public void AddTask(Task task)
        {
            // Tasks go into Tasks.Items. Package tasks are kept in a separate list of references.
            Result.Tasks.Items.Add(task);
        }

        /// <summary>
        /// Adds a package task.
        /// </summary>
        /// <param name="taskRef">The task retrieve a task from to add.</param>
        public void AddPackageTask(TaskRef taskRef)
        {
            Result.PackageTasks.Add(taskRef);
        }
    }
}
