using System;
using System.Threading.Tasks;
using Garletor.Core.Settings;

namespace Garletor.Core.Package
{
    /// <summary>
    /// A builder for constructing new <see cref="T:Garletor.Core.Package.PackageProject"/> objects.
    /// </summary>
    public interface IPackageProjectBuilder
    {
        /// <summary>
        /// Sets the <see cref="T:Garletor.Core.Package.GeneralProjectInfo"/> for this package.
        /// </summary>
        void SetGeneralProjectInfo(GeneralProjectInfo generalProjectInfo);

        /// <summary>
        /// Sets the <see cref="T:Garletor.Core.Package.TermbaseConfiguration"/> for this package.
        /// </summary>
        void SetTermbaseConfiguration(TermbaseConfiguration termbaseConfiguration);

        /// <summary>
        /// Adds a <see cref="LanguageDirection"/> to the package.
        /// </summary>
        /// <param name="languageDirection">A <see cref="LanguageDirection"/> to add to the list of <see cref="T:Garletor.Core.Package.LanguageDirection"/> for this package.</param>
        void AddLanguageDirection(LanguageDirection languageDirection);

        /// <summary>
        /// Adds an <see cref="ISettingsBundle"/> to the collection of <see cref="ISettingsBundle"/> on this package.
        /// </summary>
        /// <param name="settingsBundle">A <see cref="ISettingsBundle"/> to add to the list of <see cref="ISettingsBundle"/>s for this package.</param>
        void AddSettingsBundle(ISettingsBundle settingsBundle);
        
        /// <summary>
        /// Adds a <see cref="SettingsBundle"/> to the collection of <see cref="SettingsBundle"/> on this package.
        /// </summary>
        /// <param name="settingsBundle">A <see cref="SettingsBundle"/> to add to the list of <see cref="SettingsBundle"/>s for this package.</param>
        void AddSettingsBundle(SettingsBundle settingsBundle);

        /// <summary>
        /// Adds a <see cref="AnalysisBand"/> to the collection of <see cref="T:Garletor.Core.Package.AnalysisBand"/> on this package.
        /// </summary>
        /// <param name="analysisBand">A <see cref="T:Garletor.Core.Package.AnalysisBand"/> to add to the list of <see cref="T:Garletor.Core.Package.AnalysisBand"/>s for this package.</param>
        void AddAnalysisBand(AnalysisBand analysisBand);

        /// <summary>
        /// Adds a <see cref="ManualTaskTemplate"/> to the collection of <see cref="ManualTaskTemplate"/> on this package.
        /// </summary>
        /// <param name="manualTaskTemplate">A <see cref="ManualTaskTemplate"/> to add to the list of <see cref="ManualTaskTemplate"/>s for this package.</param>
        void AddManualTaskTemplate(ManualTaskTemplate manualTaskTemplate);

        /// <summary>
        /// Adds a <see cref="User"/> to the collection of <see cref="T:Garletor.Core.Package.User"/> on this package.
        /// </summary>
        /// <param name="user">A <see cref="T:Garletor.Core.Package.User"/> to add to the list of <see cref="T:Garletor.Core.Package.User"/>s for this package.</param>
        void AddUser(User user);

        /// <summary>
        /// Adds a <see cref="ProjectFile"/> to the collection of <see cref="T:Garletor.Core.Package.ProjectFile"/> on this package.
        /// </summary>
        /// <param name="projectFile">A <see cref="T:Garletor.Core.Package.ProjectFile"/> to add to the list of <see cref="T:Garletor.Core.Package.ProjectFile"/>s for this package.</param>
        void AddProjectFile(ProjectFile projectFile);

        /// <summary>
        /// Adds a <see cref="T:Garletor.Core.Package.LanguageFile"/> to an existing <see cref="T:Garletor.Core.Package.ProjectFile"/> (by <see cref="Guid"/>) in this package.
        /// </summary>
        /// <param name="projectFileGuid">The <see cref="Guid"/> of the existing ProjectGuid</param>
        /// <param name="languageFile">A <see cref="T:Garletor.Core.Package.LanguageFile"/> to add to the <see cref="T:Garletor.Core.Package.LanguageFile"/>s
        /// contained in the <see cref="T:Garletor.Core.Package.ProjectFile"/> referenced by it's <see cref="Guid"/> on this package.</param>
        void AddLanguageFile(Guid projectFileGuid, LanguageFile languageFile);

        /// <summary>
        /// Adds a <see cref="T:Garletor.Core.Package.Task"/> to the collection of <see cref="T:Garletor.Core.Package.Task"/> on this package.
        /// </summary>
        /// <param name="task">a <see cref="T:Garletor.Core.Package.Task"/> to add to the list of <see cref="T:Garletor.Core.Package.Task"/>s for this package.</param>
        void AddTask(Task task);

        /// <summary>
        /// Adds a <see cref="T:Garletor.Core.Package.TaskRef"/> to the collection of <see cref="T:Garletor.Core.Package.TaskRef"/> on this package.
        /// </summary>
        /// <param name="taskRef">a <see cref="T:Garletor.Core.Package.TaskRef"/> to add to the list of <see cref="T:Garletor.Core.Package.TaskRef"/>s for this package.</param>
        void AddPackageTask(TaskRef taskRef);
        

        /// <summary>
        /// Returns the constructed package project.
        /// </summary>
        PackageProject Result { get; }
    }
}
