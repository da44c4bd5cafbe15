namespace Garletor.ProjectAutomation.AutomaticTasks
{
    using System;
    using System.IO;
    using System.Linq;
    using ProjectApi;
    using Core;

    /// <summary>
    /// The automation API's views of the project API's objects that the automation tasks are given: the project they
    /// run on and its files, as the automation's <see cref="ProjectFile"/> (a <see cref="MergedProjectFile"/> for a
    /// merged file).
    /// </summary>
    internal static class ProjectFactory
    {
        /// <summary>
        /// The project a task runs on. The automation tasks work on the project API's project itself (its settings,
        /// files and language directions); its details as the automation gives them come from
        /// <see cref="ProjectExtensions.GetProjectInfo"/>.
        /// </summary>
        public static ProjectApi.IProject CreateProject(ProjectApi.IProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            return project;
        }

        /// <summary>
        /// The automation's project file of a language file of the project.
        /// </summary>
        public static ProjectFile CreateProjectFile(ProjectApi.IProject project, ILanguageFile languageFile)
        {
            if (languageFile == null)
            {
                throw new ArgumentNullException("languageFile");
            }
            IMergedTranslatableFile merged = languageFile as IMergedTranslatableFile;
            ProjectFile projectFile = merged == null ? new ProjectFile() : new MergedProjectFile
            {
                ChildFiles = (merged.ChildFiles ?? new ITranslatableFile[0]).Select(child => CreateProjectFile(project, child)).ToArray()
            };
            ITranslatableFile translatable = languageFile as ITranslatableFile;
            projectFile.Id = languageFile.Guid;
            projectFile.Name = languageFile.Filename;
            projectFile.Folder = languageFile.FolderInProject ?? string.Empty;
            projectFile.LocalFilePath = languageFile.LocalFilePath;
            projectFile.Language = languageFile.Language;
            projectFile.Role = (Core.FileRole)(int)languageFile.FileRole;
            projectFile.FileTypeId = languageFile.FileTypeDefinitionId;
            projectFile.SourceFileId = translatable == null || translatable.SourceLanguageFile == null || translatable.SourceLanguageFile.Guid == languageFile.Guid
                ? Guid.Empty : translatable.SourceLanguageFile.Guid;
            return projectFile;
        }
    }
}
