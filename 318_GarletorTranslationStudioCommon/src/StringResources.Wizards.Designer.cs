namespace Garletor.TranslationStudio.Common {
    // The keys of the new project wizard's files, the change file type job and the batch wizard.
    public partial class StringResources {

        public static string ProjectFileData_FilesCannotBeMerged {
            get {
                return ResourceManager.GetString("ProjectFileData_FilesCannotBeMerged", resourceCulture);
            }
        }

        public static string ScheduledTaskDetailsDialog_Title {
            get {
                return ResourceManager.GetString("ScheduledTaskDetailsDialog_Title", resourceCulture);
            }
        }

        public static string ScheduledTaskDetailsDialog_Close {
            get {
                return ResourceManager.GetString("ScheduledTaskDetailsDialog_Close", resourceCulture);
            }
        }

        public static string BatchProcessing_OpenExportForReviewFolder {
            get {
                return ResourceManager.GetString("BatchProcessing_OpenExportForReviewFolder", resourceCulture);
            }
        }

        public static string ProjectOperationDialog_Title {
            get {
                return ResourceManager.GetString("ProjectOperationDialog_Title", resourceCulture);
            }
        }

        public static string SuspendAndSynchronizeProjectJobRequest_Name {
            get {
                return ResourceManager.GetString("SuspendAndSynchronizeProjectJobRequest_Name", resourceCulture);
            }
        }
    }
}
