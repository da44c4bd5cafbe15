using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData
{
    /// <summary>
    /// Result of a finished migration, handed to the finished-event listeners.
    /// </summary>
    public class SaveToCloudOperationReturnedData
    {
        /// <summary>
        /// Starts as an empty list, so readers need not check it for null.
        /// </summary>
        public List<string> FilesWithoutNativeVersion { get; set; } = new List<string>();

        public string LCProjectId { get; set; }

        /// <summary>
        /// External File ID of the file where the missing pre-tweak dependency file was detected.
        /// </summary>
        public string FileWithMissingPreTweakDependencyFile { get; set; }
    }
}
