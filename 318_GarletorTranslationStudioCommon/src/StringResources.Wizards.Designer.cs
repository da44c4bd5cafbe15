namespace Garletor.TranslationStudio.Common {
    // The keys of the new project wizard's files, the change file type job and the batch wizard.
    public partial class StringResources {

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

        public static string FileExplorer_IncludeSubfolders {
            get {
                return ResourceManager.GetString("FileExplorer_IncludeSubfolders", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_MarkAsPerfectMatch {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_MarkAsPerfectMatch", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_PreserveOriginalProperties {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_PreserveOriginalProperties", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_CreateBackup {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_CreateBackup", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_BackupBeforeImport {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_BackupBeforeImport", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_BilingualFilesWizardPage_Project_NoBilingualFilesSelected {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_BilingualFilesWizardPage_Project_NoBilingualFilesSelected", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_BilingualFilesWizardPage_File_NoBilingualFilesSelected {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_BilingualFilesWizardPage_File_NoBilingualFilesSelected", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_BilingualFilesWizardPage_MissingBilingualFiles {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_BilingualFilesWizardPage_MissingBilingualFiles", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_ExternalReviewWizardPage_Project_NoBilingualFilesSelected {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_ExternalReviewWizardPage_Project_NoBilingualFilesSelected", resourceCulture);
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
