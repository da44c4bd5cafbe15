using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers
{
    public class MigrateToCloudRequestData
    {
        /// <summary>
        /// Filled from the final status response, including on error.
        /// </summary>
        public string Message { get; set; }
        public string FmsPackageId { get; set; }
        public string MigrateToCloudOperationId { get; set; }
        public string PackagePath { get; set; }
        public string LCProjectId { get; set; }
        public string StudioProjectId { get; set; }

        /// <summary>
        /// When set, conversion stopped early and no package was created.
        /// </summary>
        public string FileWithMissingPreTweakDependencyFile { get; set; } // this is to be used when the bilingual file has no pre-tweak dependency file
        /// <summary>
        /// Never null, because conversion adds file names without checking it first.
        /// </summary>
        public List<string> FilesWithoutNativeVersion { get; set; } = new List<string>();
    }
}
