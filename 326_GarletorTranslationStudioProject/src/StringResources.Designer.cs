namespace Garletor.TranslationStudio.ProjectServerPlugin {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.ProjectServerPlugin.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ChangePhaseAction_SyncFailedMessage {
            get {
                return ResourceManager.GetString("ChangePhaseAction_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string ChangePhaseJob_PhaseChangedOk_NoMorePermissions {
            get {
                return ResourceManager.GetString("ChangePhaseJob_PhaseChangedOk_NoMorePermissions", resourceCulture);
            }
        }
        
        internal static string CheckInWindow_AutomationNameForCombobox {
            get {
                return ResourceManager.GetString("CheckInWindow_AutomationNameForCombobox", resourceCulture);
            }
        }
        
        internal static string CheckInWindow_AutomationNameForCombobox_Collapsed {
            get {
                return ResourceManager.GetString("CheckInWindow_AutomationNameForCombobox_Collapsed", resourceCulture);
            }
        }
        
        internal static string CheckInWindow_AutomationNameForCombobox_Opened {
            get {
                return ResourceManager.GetString("CheckInWindow_AutomationNameForCombobox_Opened", resourceCulture);
            }
        }
        
        internal static string CheckIn_AutomaticallyCheckInFiles_GroupTitle {
            get {
                return ResourceManager.GetString("CheckIn_AutomaticallyCheckInFiles_GroupTitle", resourceCulture);
            }
        }
        
        internal static string CheckIn_AutomaticallyCheckInFiles_Message {
            get {
                return ResourceManager.GetString("CheckIn_AutomaticallyCheckInFiles_Message", resourceCulture);
            }
        }
        
        internal static string CheckIn_AutomaticallyCheckInFiles_Title {
            get {
                return ResourceManager.GetString("CheckIn_AutomaticallyCheckInFiles_Title", resourceCulture);
            }
        }
        
        internal static string ErrorPackageFileNotFound {
            get {
                return ResourceManager.GetString("ErrorPackageFileNotFound", resourceCulture);
            }
        }
        
        internal static string ErrorUriNotSupported {
            get {
                return ResourceManager.GetString("ErrorUriNotSupported", resourceCulture);
            }
        }
        
        internal static string FilesOperationEmptyFilesArgumentMessage {
            get {
                return ResourceManager.GetString("FilesOperationEmptyFilesArgumentMessage", resourceCulture);
            }
        }
        
        internal static string FilesOperationNullFilesArgumentMessage {
            get {
                return ResourceManager.GetString("FilesOperationNullFilesArgumentMessage", resourceCulture);
            }
        }
        
        internal static string GetLatestVersionAction_Synchronizing {
            get {
                return ResourceManager.GetString("GetLatestVersionAction_Synchronizing", resourceCulture);
            }
        }
        
        internal static string IncorrectArgumentNumberMessage {
            get {
                return ResourceManager.GetString("IncorrectArgumentNumberMessage", resourceCulture);
            }
        }
        
        internal static string InitiatePublishProjectPackageOperation_MissingPackageFilePathArgument {
            get {
                return ResourceManager.GetString("InitiatePublishProjectPackageOperation_MissingPackageFilePathArgument", resourceCulture);
            }
        }
        
        internal static string InitiatePublishProjectPackageOperation_MissingProgresEventHandler {
            get {
                return ResourceManager.GetString("InitiatePublishProjectPackageOperation_MissingProgresEventHandler", resourceCulture);
            }
        }
        
        internal static string InitiatePublishProjectPackageOperation_MissingUriArgument {
            get {
                return ResourceManager.GetString("InitiatePublishProjectPackageOperation_MissingUriArgument", resourceCulture);
            }
        }
        
        internal static string MsgPackageDownloaded {
            get {
                return ResourceManager.GetString("MsgPackageDownloaded", resourceCulture);
            }
        }
        
        internal static string MsgPackageDownloading {
            get {
                return ResourceManager.GetString("MsgPackageDownloading", resourceCulture);
            }
        }
        
        internal static string MsgPackagePublishingQueued {
            get {
                return ResourceManager.GetString("MsgPackagePublishingQueued", resourceCulture);
            }
        }
        
        internal static string MsgPackageUploaded {
            get {
                return ResourceManager.GetString("MsgPackageUploaded", resourceCulture);
            }
        }
        
        internal static string MsgPackageUploading {
            get {
                return ResourceManager.GetString("MsgPackageUploading", resourceCulture);
            }
        }
        
        internal static string MsgRegisteredPackageDownload {
            get {
                return ResourceManager.GetString("MsgRegisteredPackageDownload", resourceCulture);
            }
        }
        
        internal static string OperationNoArgumentMessage {
            get {
                return ResourceManager.GetString("OperationNoArgumentMessage", resourceCulture);
            }
        }
        
        internal static string ProjectOperation_WrongArgumentType {
            get {
                return ResourceManager.GetString("ProjectOperation_WrongArgumentType", resourceCulture);
            }
        }
        
        internal static string ProjectUnpublishedInvalidOperationMessage {
            get {
                return ResourceManager.GetString("ProjectUnpublishedInvalidOperationMessage", resourceCulture);
            }
        }
        
        internal static string PublishProjectWizard_ProcessingPage_Description {
            get {
                return ResourceManager.GetString("PublishProjectWizard_ProcessingPage_Description", resourceCulture);
            }
        }
        
        internal static string PublishProjectWizard_ProcessingPage_Name {
            get {
                return ResourceManager.GetString("PublishProjectWizard_ProcessingPage_Name", resourceCulture);
            }
        }
        
        internal static string RevertServerFilesJobRequest_RevertToSDLXLIFF {
            get {
                return ResourceManager.GetString("RevertServerFilesJobRequest_RevertToSDLXLIFF", resourceCulture);
            }
        }
        
        internal static string StudioAutomaticCheckin_Comment {
            get {
                return ResourceManager.GetString("StudioAutomaticCheckin_Comment", resourceCulture);
            }
        }
        
        internal static string UndoCheckoutWorker_Name {
            get {
                return ResourceManager.GetString("UndoCheckoutWorker_Name", resourceCulture);
            }
        }
        
        internal static string UploadFilesOperationInvalidEventHandlerMessage {
            get {
                return ResourceManager.GetString("UploadFilesOperationInvalidEventHandlerMessage", resourceCulture);
            }
        }
        internal static string PublishProject_Failed {
            get {
                return ResourceManager.GetString("PublishProject_Failed", resourceCulture);
            }
        }
        
        internal static string PublishProject_StatusUndetermined {
            get {
                return ResourceManager.GetString("PublishProject_StatusUndetermined", resourceCulture);
            }
        }
        
        internal static string PublishProjectJobRequest_PublishProject {
            get {
                return ResourceManager.GetString("PublishProjectJobRequest_PublishProject", resourceCulture);
            }
        }
        
        internal static string PublishProjectJobRequest_ScheduleProject {
            get {
                return ResourceManager.GetString("PublishProjectJobRequest_ScheduleProject", resourceCulture);
            }
        }
        
        internal static string PublishProject_UploadComplete {
            get {
                return ResourceManager.GetString("PublishProject_UploadComplete", resourceCulture);
            }
        }
        
        internal static string PublishingProject {
            get {
                return ResourceManager.GetString("PublishingProject", resourceCulture);
            }
        }
        
        internal static string UploadJob_OneFile {
            get {
                return ResourceManager.GetString("UploadJob_OneFile", resourceCulture);
            }
        }
        
        internal static string UploadJob_MultipleFiles {
            get {
                return ResourceManager.GetString("UploadJob_MultipleFiles", resourceCulture);
            }
        }
        
        internal static string UploadAndCheckinFiles_CheckIn {
            get {
                return ResourceManager.GetString("UploadAndCheckinFiles_CheckIn", resourceCulture);
            }
        }
        
        internal static string UploadFilesOperationInvalidBoolMessage {
            get {
                return ResourceManager.GetString("UploadFilesOperationInvalidBoolMessage", resourceCulture);
            }
        }
        
        internal static string SourceFileNotCheckedOutMsg {
            get {
                return ResourceManager.GetString("SourceFileNotCheckedOutMsg", resourceCulture);
            }
        }
        
        internal static string UploadAndCheckinFiles_NotCheckedOut {
            get {
                return ResourceManager.GetString("UploadAndCheckinFiles_NotCheckedOut", resourceCulture);
            }
        }
        
        internal static string ValidateServerProjectJobRequest_Name {
            get {
                return ResourceManager.GetString("ValidateServerProjectJobRequest_Name", resourceCulture);
            }
        }
        
        internal static string ValidateServerProjectJobRequest_FailedToValidate {
            get {
                return ResourceManager.GetString("ValidateServerProjectJobRequest_FailedToValidate", resourceCulture);
            }
        }
        
        internal static string ValidateServerProjectJobRequest_ProjectWithIdDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateServerProjectJobRequest_ProjectWithIdDoesNotExist", resourceCulture);
            }
        }
        
        internal static string ConnectToProjectServersJobRequest_Name {
            get {
                return ResourceManager.GetString("ConnectToProjectServersJobRequest_Name", resourceCulture);
            }
        }
        
        internal static string CommuteServerManager_Synchronizing {
            get {
                return ResourceManager.GetString("CommuteServerManager_Synchronizing", resourceCulture);
            }
        }
        
    }
}
