using System.IO;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// 
    /// </summary>
    public static class ProjectTranslationMemoryUtil
    {
        /// <summary>
        /// Name of the folder under the project's local data folder that holds per-project memory
        /// files.
        /// </summary>
        private const string PROJECTTM_FOLDER_NAME = "Tm";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="languageDirection"></param>
        /// <param name="templateTm"></param>
        /// <returns></returns>
        public static string GetFileBasedProjectTmPath(ILanguageDirection languageDirection, ITranslationMemoryLanguageDirection templateTm)
        {
            // This cast throws InvalidCastException when the direction's Configuration is not an
            // IProject.
            var project = (IProject)languageDirection.Configuration;

            //		<ProjectName>_<TMName>.sdltm
            string tmFileName = string.Format("{0}_{1}{2}",
                                                project.Name,
                                                CreateSafeFileName(templateTm.TranslationProvider.Name),
                                                FileTypes.TranslationMemoryFileExtension);

            // The memory name goes through CreateSafeFileName, but the project name is used
            // unchanged.
            string tmPath = GetProjectTmFolder(project, languageDirection);

            //target Path = <localApp path>\<project path>\<projectName_TmName.sdltm>
            return Path.Combine(tmPath, tmFileName);
        }

        /// <summary>
        /// Create a safe filename by replacing all invalid characters with a space
        /// </summary>
        /// <param name="name">original name</param>
        /// <returns></returns>
        public static string CreateSafeFileName(string name)
        {
            // Every character that is not allowed in a file name becomes a space, so the length
            // stays the same; for example "a/b" gives "a b" on Windows. A null name throws on the
            // first Replace.
            string safeFileName = name;

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                safeFileName = safeFileName.Replace(c, ' ');
            }

            return safeFileName;
        }

        /// <summary>
        /// Gets 'Tm' folder under project's 'Cache' folder
        /// </summary>
        /// <param name="project"></param>
        /// <param name="languageDirection"></param>
        /// <returns></returns>
        public static string GetProjectTmFolder(IProject project, ILanguageDirection languageDirection)
        {
            // A null direction gives an empty language part, so the path is just
            // "<LocalDataFolder>\Tm", shared by all languages.
            var languageIsoAbbreviation = languageDirection == null ? string.Empty : languageDirection.TargetLanguage.IsoAbbreviation;
            var projectLocalDataFolder = project.LocalDataFolder;
            return Path.Combine(Path.Combine(projectLocalDataFolder, PROJECTTM_FOLDER_NAME), languageIsoAbbreviation);
        }
    }
}
