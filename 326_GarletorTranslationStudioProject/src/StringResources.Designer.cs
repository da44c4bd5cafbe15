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
        
        internal static string CancelCheckOutAction_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("CancelCheckOutAction_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string CancelCheckOutAction_SyncFailedMessage {
            get {
                return ResourceManager.GetString("CancelCheckOutAction_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string CancelCheckoutAction_SomeFilesNotCheckedOut {
            get {
                return ResourceManager.GetString("CancelCheckoutAction_SomeFilesNotCheckedOut", resourceCulture);
            }
        }
        
        internal static string CancelCheckoutAction_NoUndoCheckoutPermission {
            get {
                return ResourceManager.GetString("CancelCheckoutAction_NoUndoCheckoutPermission", resourceCulture);
            }
        }
        
        internal static string CancelCheckoutAction_Confirmation {
            get {
                return ResourceManager.GetString("CancelCheckoutAction_Confirmation", resourceCulture);
            }
        }
        
        internal static string CancelCheckOutJob_Name {
            get {
                return ResourceManager.GetString("CancelCheckOutJob_Name", resourceCulture);
            }
        }
        
        internal static string CheckInAction_Files {
            get {
                return ResourceManager.GetString("CheckInAction_Files", resourceCulture);
            }
        }
        
        internal static string CheckInAction_OneFile {
            get {
                return ResourceManager.GetString("CheckInAction_OneFile", resourceCulture);
            }
        }
        
        internal static string CheckInAction_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("CheckInAction_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string CheckInAction_SyncFailedMessage {
            get {
                return ResourceManager.GetString("CheckInAction_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string CheckinAction_NoCheckoutPermission {
            get {
                return ResourceManager.GetString("CheckinAction_NoCheckoutPermission", resourceCulture);
            }
        }
        
        internal static string CheckinAction_SomeFilesNotCheckedOut {
            get {
                return ResourceManager.GetString("CheckinAction_SomeFilesNotCheckedOut", resourceCulture);
            }
        }
        
        internal static string CheckOutAction_Failed {
            get {
                return ResourceManager.GetString("CheckOutAction_Failed", resourceCulture);
            }
        }
        
        internal static string CheckOutAction_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("CheckOutAction_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string CheckOutAction_SyncFailedMessage {
            get {
                return ResourceManager.GetString("CheckOutAction_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string ForceCheckInAction_Message {
            get {
                return ResourceManager.GetString("ForceCheckInAction_Message", resourceCulture);
            }
        }
        
        internal static string ForceCheckInAction_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("ForceCheckInAction_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string ForceCheckInAction_SyncFailedMessage {
            get {
                return ResourceManager.GetString("ForceCheckInAction_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string ForceCheckInAction_NoPermission {
            get {
                return ResourceManager.GetString("ForceCheckInAction_NoPermission", resourceCulture);
            }
        }
        
        internal static string GetLatestVersion_FileUpToDate {
            get {
                return ResourceManager.GetString("GetLatestVersion_FileUpToDate", resourceCulture);
            }
        }
        
        internal static string GetLatestVersion_AllFilesUpToDate {
            get {
                return ResourceManager.GetString("GetLatestVersion_AllFilesUpToDate", resourceCulture);
            }
        }
        
        internal static string GetLatestVersion_NewFilesCannotBeUpdated {
            get {
                return ResourceManager.GetString("GetLatestVersion_NewFilesCannotBeUpdated", resourceCulture);
            }
        }
        
        internal static string GetLatestVersion_AskOverwriteModifiedFiles {
            get {
                return ResourceManager.GetString("GetLatestVersion_AskOverwriteModifiedFiles", resourceCulture);
            }
        }
        
        internal static string GetLatestVersionAction_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("GetLatestVersionAction_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string GetLatestVersionAction_SyncFailedMessage {
            get {
                return ResourceManager.GetString("GetLatestVersionAction_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string GetLatestVersionAction_NoPermission {
            get {
                return ResourceManager.GetString("GetLatestVersionAction_NoPermission", resourceCulture);
            }
        }
        
        internal static string GetSpecificVersion_AskOverwriteModifiedFile {
            get {
                return ResourceManager.GetString("GetSpecificVersion_AskOverwriteModifiedFile", resourceCulture);
            }
        }
        
        internal static string GetSpecificVersion_AskOverwriteFile {
            get {
                return ResourceManager.GetString("GetSpecificVersion_AskOverwriteFile", resourceCulture);
            }
        }
        
        internal static string GetSpecificVersionAction_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("GetSpecificVersionAction_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string GetSpecificVersionAction_Synchronizing {
            get {
                return ResourceManager.GetString("GetSpecificVersionAction_Synchronizing", resourceCulture);
            }
        }
        
        internal static string GetSpecificVersionAction_SyncFailedMessage {
            get {
                return ResourceManager.GetString("GetSpecificVersionAction_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string GetSpecificVersion_Title {
            get {
                return ResourceManager.GetString("GetSpecificVersion_Title", resourceCulture);
            }
        }
        
        internal static string GetSpecificVersion_InfoText {
            get {
                return ResourceManager.GetString("GetSpecificVersion_InfoText", resourceCulture);
            }
        }
        
        internal static string DeleteServerProject_SyncFailedMessage {
            get {
                return ResourceManager.GetString("DeleteServerProject_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string DeleteServerProject_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("DeleteServerProject_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string DeleteServerProjectJob_Name {
            get {
                return ResourceManager.GetString("DeleteServerProjectJob_Name", resourceCulture);
            }
        }
        
        internal static string DeleteProjectAction_NoPermission {
            get {
                return ResourceManager.GetString("DeleteProjectAction_NoPermission", resourceCulture);
            }
        }
        
        internal static string DeleteProjectAction_FilesCheckedOut {
            get {
                return ResourceManager.GetString("DeleteProjectAction_FilesCheckedOut", resourceCulture);
            }
        }
        
        internal static string ProjectCannotBeDeleted {
            get {
                return ResourceManager.GetString("ProjectCannotBeDeleted", resourceCulture);
            }
        }
        
        internal static string DeleteProjectNoLocalFile {
            get {
                return ResourceManager.GetString("DeleteProjectNoLocalFile", resourceCulture);
            }
        }
        
        internal static string DeleteProjectAction_Confirmation {
            get {
                return ResourceManager.GetString("DeleteProjectAction_Confirmation", resourceCulture);
            }
        }
        
        internal static string ProjectTypeWizardPage_OpenProjectFailed {
            get {
                return ResourceManager.GetString("ProjectTypeWizardPage_OpenProjectFailed", resourceCulture);
            }
        }
        
        internal static string KeepLocalChangesDialog_Title {
            get {
                return ResourceManager.GetString("KeepLocalChangesDialog_Title", resourceCulture);
            }
        }
        
        internal static string KeepLocalChangesDialog_CheckOutMessage {
            get {
                return ResourceManager.GetString("KeepLocalChangesDialog_CheckOutMessage", resourceCulture);
            }
        }
        
        internal static string KeepLocalChangesDialog_CheckOutMessageFiles {
            get {
                return ResourceManager.GetString("KeepLocalChangesDialog_CheckOutMessageFiles", resourceCulture);
            }
        }
        
        internal static string KeepLocalChangesDialog_CancelCheckOutMessage {
            get {
                return ResourceManager.GetString("KeepLocalChangesDialog_CancelCheckOutMessage", resourceCulture);
            }
        }
        
        internal static string KeepLocalChangesDialog_CancelCheckOutMessageFiles {
            get {
                return ResourceManager.GetString("KeepLocalChangesDialog_CancelCheckOutMessageFiles", resourceCulture);
            }
        }
        
        internal static string KeepLocalChangesDialog_Yes {
            get {
                return ResourceManager.GetString("KeepLocalChangesDialog_Yes", resourceCulture);
            }
        }
        
        internal static string KeepLocalChangesDialog_No {
            get {
                return ResourceManager.GetString("KeepLocalChangesDialog_No", resourceCulture);
            }
        }
        
        internal static string KeepLocalChangesDialog_Cancel {
            get {
                return ResourceManager.GetString("KeepLocalChangesDialog_Cancel", resourceCulture);
            }
        }
        
        internal static string GetLatestVersionAction_Downloading {
            get {
                return ResourceManager.GetString("GetLatestVersionAction_Downloading", resourceCulture);
            }
        }
        
        internal static string DownloadFileProgress {
            get {
                return ResourceManager.GetString("DownloadFileProgress", resourceCulture);
            }
        }
        
        internal static string SynchronizeServerProjectDataOperation_NotSignedIn {
            get {
                return ResourceManager.GetString("SynchronizeServerProjectDataOperation_NotSignedIn", resourceCulture);
            }
        }
        
        internal static string ProjectServer_CancelCheckOut_Name {
            get {
                return ResourceManager.GetString("ProjectServer_CancelCheckOut_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_CancelCheckOut_Description {
            get {
                return ResourceManager.GetString("ProjectServer_CancelCheckOut_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_CheckIn_Name {
            get {
                return ResourceManager.GetString("ProjectServer_CheckIn_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_CheckIn_Description {
            get {
                return ResourceManager.GetString("ProjectServer_CheckIn_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_CheckOut_Name {
            get {
                return ResourceManager.GetString("ProjectServer_CheckOut_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_CheckOut_Description {
            get {
                return ResourceManager.GetString("ProjectServer_CheckOut_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_DeleteProject_Name {
            get {
                return ResourceManager.GetString("ProjectServer_DeleteProject_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_DeleteProject_Description {
            get {
                return ResourceManager.GetString("ProjectServer_DeleteProject_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_ForceCheckIn_Name {
            get {
                return ResourceManager.GetString("ProjectServer_ForceCheckIn_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_ForceCheckIn_Description {
            get {
                return ResourceManager.GetString("ProjectServer_ForceCheckIn_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_GetLatestVersion_Name {
            get {
                return ResourceManager.GetString("ProjectServer_GetLatestVersion_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_GetLatestVersion_Description {
            get {
                return ResourceManager.GetString("ProjectServer_GetLatestVersion_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_GetSpecificVersion_Name {
            get {
                return ResourceManager.GetString("ProjectServer_GetSpecificVersion_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_GetSpecificVersion_Description {
            get {
                return ResourceManager.GetString("ProjectServer_GetSpecificVersion_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_OpenServerProject_Name {
            get {
                return ResourceManager.GetString("ProjectServer_OpenServerProject_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_OpenServerProject_Description {
            get {
                return ResourceManager.GetString("ProjectServer_OpenServerProject_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_PublishProject_Name {
            get {
                return ResourceManager.GetString("ProjectServer_PublishProject_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_PublishProject_Description {
            get {
                return ResourceManager.GetString("ProjectServer_PublishProject_Description", resourceCulture);
            }
        }
        
        internal static string ProjectServer_ActionCategory {
            get {
                return ResourceManager.GetString("ProjectServer_ActionCategory", resourceCulture);
            }
        }
        
        internal static string Category_Files {
            get {
                return ResourceManager.GetString("Category_Files", resourceCulture);
            }
        }
        
        internal static string Category_Window {
            get {
                return ResourceManager.GetString("Category_Window", resourceCulture);
            }
        }
        
        internal static string ManageServerConnectionsAction_Text {
            get {
                return ResourceManager.GetString("ManageServerConnectionsAction_Text", resourceCulture);
            }
        }
        
        internal static string ManageServerConnectionsAction_ToolTip {
            get {
                return ResourceManager.GetString("ManageServerConnectionsAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string UndoCheckOutCommand_Name {
            get {
                return ResourceManager.GetString("UndoCheckOutCommand_Name", resourceCulture);
            }
        }
        
        internal static string UndoCheckOutCommand_Description {
            get {
                return ResourceManager.GetString("UndoCheckOutCommand_Description", resourceCulture);
            }
        }
        
        internal static string ChangePhaseAction_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("ChangePhaseAction_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string ChangePhaseAction_PermissionRequired {
            get {
                return ResourceManager.GetString("ChangePhaseAction_PermissionRequired", resourceCulture);
            }
        }
        
        internal static string ChangePhaseAction_NotAllowedForSourceFiles {
            get {
                return ResourceManager.GetString("ChangePhaseAction_NotAllowedForSourceFiles", resourceCulture);
            }
        }
        
        internal static string ChangePhase_FilesCanceledOnServer {
            get {
                return ResourceManager.GetString("ChangePhase_FilesCanceledOnServer", resourceCulture);
            }
        }
        
        internal static string ChangePhase_FilesCheckedOutToOtherUsers {
            get {
                return ResourceManager.GetString("ChangePhase_FilesCheckedOutToOtherUsers", resourceCulture);
            }
        }
        
        internal static string ChangePhase_FilesCheckedOutCannotBeCheckedIn {
            get {
                return ResourceManager.GetString("ChangePhase_FilesCheckedOutCannotBeCheckedIn", resourceCulture);
            }
        }
        
        internal static string ChangePhase_FilesCheckedOut {
            get {
                return ResourceManager.GetString("ChangePhase_FilesCheckedOut", resourceCulture);
            }
        }
        
        internal static string ChangePhaseAction_OneFile {
            get {
                return ResourceManager.GetString("ChangePhaseAction_OneFile", resourceCulture);
            }
        }
        
        internal static string ChangePhaseAction_Files {
            get {
                return ResourceManager.GetString("ChangePhaseAction_Files", resourceCulture);
            }
        }
        
        internal static string CheckInAndChangePhase {
            get {
                return ResourceManager.GetString("CheckInAndChangePhase", resourceCulture);
            }
        }
        
        internal static string AssignToUsersInPhase_FilesCanceledOnServer {
            get {
                return ResourceManager.GetString("AssignToUsersInPhase_FilesCanceledOnServer", resourceCulture);
            }
        }
        
        internal static string AssignUsersToPhaseAction_OneFile {
            get {
                return ResourceManager.GetString("AssignUsersToPhaseAction_OneFile", resourceCulture);
            }
        }
        
        internal static string AssignUsersToPhaseAction_Files {
            get {
                return ResourceManager.GetString("AssignUsersToPhaseAction_Files", resourceCulture);
            }
        }
        
        internal static string AssignUsersToPhase_SyncFailedMessage {
            get {
                return ResourceManager.GetString("AssignUsersToPhase_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string AssignUsersToPhaseAction_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("AssignUsersToPhaseAction_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string AssignUsersToPhase_PermissionRequired {
            get {
                return ResourceManager.GetString("AssignUsersToPhase_PermissionRequired", resourceCulture);
            }
        }
        
        internal static string AssignUsersToPhase_NotAllowedForSourceFiles {
            get {
                return ResourceManager.GetString("AssignUsersToPhase_NotAllowedForSourceFiles", resourceCulture);
            }
        }
        
        internal static string AssignUsersToPhase_WindowTitle {
            get {
                return ResourceManager.GetString("AssignUsersToPhase_WindowTitle", resourceCulture);
            }
        }
        
        internal static string AssignUsersToProject {
            get {
                return ResourceManager.GetString("AssignUsersToProject", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_Title {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_Title", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_SelectProject_Title {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_SelectProject_Title", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_SelectProject_SubTitle {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_SelectProject_SubTitle", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_SelectLocation_Title {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_SelectLocation_Title", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_SelectLocation_SubTitle {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_SelectLocation_SubTitle", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_Processing_Title {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_Processing_Title", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_Processing_SubTitle {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_Processing_SubTitle", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_SelectProject_NoProject {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_SelectProject_NoProject", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_SelectLocation_NoLocation {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_SelectLocation_NoLocation", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_SelectLocation_InvalidLocation {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_SelectLocation_InvalidLocation", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_SelectLocation_NotEmpty {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_SelectLocation_NotEmpty", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectWizard_OpenFailed {
            get {
                return ResourceManager.GetString("OpenServerProjectWizard_OpenFailed", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectJobRequest_Name {
            get {
                return ResourceManager.GetString("OpenServerProjectJobRequest_Name", resourceCulture);
            }
        }
        
        internal static string ProjectBrowser_NoProjectsFound {
            get {
                return ResourceManager.GetString("ProjectBrowser_NoProjectsFound", resourceCulture);
            }
        }
        
        internal static string ProjectBrowserControl_FailedToLoadProjects {
            get {
                return ResourceManager.GetString("ProjectBrowserControl_FailedToLoadProjects", resourceCulture);
            }
        }
        
        internal static string ProjectBrowserControl_SelectServer {
            get {
                return ResourceManager.GetString("ProjectBrowserControl_SelectServer", resourceCulture);
            }
        }
        
        internal static string ProjectBrowserControl_ConnectionFailed {
            get {
                return ResourceManager.GetString("ProjectBrowserControl_ConnectionFailed", resourceCulture);
            }
        }
        
        internal static string ProjectBrowserControl_LogonFailed {
            get {
                return ResourceManager.GetString("ProjectBrowserControl_LogonFailed", resourceCulture);
            }
        }
        
        internal static string ProjectBrowserControl_LogonCancelled {
            get {
                return ResourceManager.GetString("ProjectBrowserControl_LogonCancelled", resourceCulture);
            }
        }
        
        internal static string ProjectBrowserControl_FailedToLoadOrgs {
            get {
                return ResourceManager.GetString("ProjectBrowserControl_FailedToLoadOrgs", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectCommand_Name {
            get {
                return ResourceManager.GetString("OpenServerProjectCommand_Name", resourceCulture);
            }
        }
        
        internal static string OpenServerProjectCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenServerProjectCommand_ToolTip", resourceCulture);
            }
        }
        
        internal static string LoggedOnUserStatusBarLabel_SignedIn {
            get {
                return ResourceManager.GetString("LoggedOnUserStatusBarLabel_SignedIn", resourceCulture);
            }
        }
        
        internal static string LoggedOnUserStatusBarLabel_NotSignedIn {
            get {
                return ResourceManager.GetString("LoggedOnUserStatusBarLabel_NotSignedIn", resourceCulture);
            }
        }
        
        internal static string LoggedOnUserStatusBarLabel_ToolTip {
            get {
                return ResourceManager.GetString("LoggedOnUserStatusBarLabel_ToolTip", resourceCulture);
            }
        }
        
        internal static string SynchronizationStatusBarLabel_Synchronizing {
            get {
                return ResourceManager.GetString("SynchronizationStatusBarLabel_Synchronizing", resourceCulture);
            }
        }
        
        internal static string SynchronizationStatusBarLabel_Synchronizing_ToolTip {
            get {
                return ResourceManager.GetString("SynchronizationStatusBarLabel_Synchronizing_ToolTip", resourceCulture);
            }
        }
        
        internal static string SynchronizationStatusBarLabel_SynchronizingX {
            get {
                return ResourceManager.GetString("SynchronizationStatusBarLabel_SynchronizingX", resourceCulture);
            }
        }
        
        internal static string SynchronizationStatusBarLabel_Synchronization_Completed {
            get {
                return ResourceManager.GetString("SynchronizationStatusBarLabel_Synchronization_Completed", resourceCulture);
            }
        }
        
        internal static string SynchronizationStatusBarLabel_Synchronization_CompletedWithErrors {
            get {
                return ResourceManager.GetString("SynchronizationStatusBarLabel_Synchronization_CompletedWithErrors", resourceCulture);
            }
        }
        
        internal static string SynchronizationStatusBarLabel_ToolTip_Errors {
            get {
                return ResourceManager.GetString("SynchronizationStatusBarLabel_ToolTip_Errors", resourceCulture);
            }
        }
        
        internal static string SynchronizationStatusBarLabel_ToolTip_ErrorX {
            get {
                return ResourceManager.GetString("SynchronizationStatusBarLabel_ToolTip_ErrorX", resourceCulture);
            }
        }
        
        internal static string CheckOut_CheckingOut {
            get {
                return ResourceManager.GetString("CheckOut_CheckingOut", resourceCulture);
            }
        }
        
        internal static string CheckOut_Cancelling {
            get {
                return ResourceManager.GetString("CheckOut_Cancelling", resourceCulture);
            }
        }
        
        internal static string CheckOut_Completed {
            get {
                return ResourceManager.GetString("CheckOut_Completed", resourceCulture);
            }
        }
        
        internal static string DownloadAndCheckoutFiles_CheckOut_CheckingOut {
            get {
                return ResourceManager.GetString("DownloadAndCheckoutFiles_CheckOut_CheckingOut", resourceCulture);
            }
        }
        
        internal static string DownloadAndCheckoutFiles_CheckOut_Cancelling {
            get {
                return ResourceManager.GetString("DownloadAndCheckoutFiles_CheckOut_Cancelling", resourceCulture);
            }
        }
        
        internal static string DownloadAndCheckoutFiles_CheckOut_Completed {
            get {
                return ResourceManager.GetString("DownloadAndCheckoutFiles_CheckOut_Completed", resourceCulture);
            }
        }
        
        internal static string DownloadAndCheckoutFiles_CheckOut_Downloading {
            get {
                return ResourceManager.GetString("DownloadAndCheckoutFiles_CheckOut_Downloading", resourceCulture);
            }
        }
        
        internal static string DownloadAndCheckoutOperationIncorrectArgumentNumberMessage {
            get {
                return ResourceManager.GetString("DownloadAndCheckoutOperationIncorrectArgumentNumberMessage", resourceCulture);
            }
        }
        
        internal static string DownloadAndCheckoutOperationInvalidBoolMessage {
            get {
                return ResourceManager.GetString("DownloadAndCheckoutOperationInvalidBoolMessage", resourceCulture);
            }
        }
        
        internal static string CheckServerLocationOnServerWorker_Name {
            get {
                return ResourceManager.GetString("CheckServerLocationOnServerWorker_Name", resourceCulture);
            }
        }
        
        internal static string PublishProjectWizard_Title {
            get {
                return ResourceManager.GetString("PublishProjectWizard_Title", resourceCulture);
            }
        }
        
        internal static string PublishProjectWizard_UserInputPublishProjectWizard_UserInputPage_Title {
            get {
                return ResourceManager.GetString("PublishProjectWizard_UserInputPublishProjectWizard_UserInputPage_Title", resourceCulture);
            }
        }
        
        internal static string PublishProjectWizard_UserInputPage_SubTitle {
            get {
                return ResourceManager.GetString("PublishProjectWizard_UserInputPage_SubTitle", resourceCulture);
            }
        }
        
        internal static string PleaseSelectAServer {
            get {
                return ResourceManager.GetString("PleaseSelectAServer", resourceCulture);
            }
        }
        
        internal static string PleaseSelectALocation {
            get {
                return ResourceManager.GetString("PleaseSelectALocation", resourceCulture);
            }
        }
        
        internal static string AreYouSureYouWantToCancel {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToCancel", resourceCulture);
            }
        }
        
        internal static string ProjectPublishNoPermission {
            get {
                return ResourceManager.GetString("ProjectPublishNoPermission", resourceCulture);
            }
        }
        
        internal static string ProjectPublishProjectAlreadyPublished {
            get {
                return ResourceManager.GetString("ProjectPublishProjectAlreadyPublished", resourceCulture);
            }
        }
        
        internal static string ProjectPublishProjectPublishing {
            get {
                return ResourceManager.GetString("ProjectPublishProjectPublishing", resourceCulture);
            }
        }
        
        internal static string ProjectPublishProjectPublishUnknown {
            get {
                return ResourceManager.GetString("ProjectPublishProjectPublishUnknown", resourceCulture);
            }
        }
        
        internal static string ProjectNameAlreadyInUseOnServer {
            get {
                return ResourceManager.GetString("ProjectNameAlreadyInUseOnServer", resourceCulture);
            }
        }
        
        internal static string PublishProjectCommand_Name {
            get {
                return ResourceManager.GetString("PublishProjectCommand_Name", resourceCulture);
            }
        }
        
        internal static string PublishProjectCommand_ToolTip {
            get {
                return ResourceManager.GetString("PublishProjectCommand_ToolTip", resourceCulture);
            }
        }
        
        internal static string ManagerView_AssignUsers_GroupTitle {
            get {
                return ResourceManager.GetString("ManagerView_AssignUsers_GroupTitle", resourceCulture);
            }
        }
        
        internal static string AssignUsers_Preparation_Name {
            get {
                return ResourceManager.GetString("AssignUsers_Preparation_Name", resourceCulture);
            }
        }
        
        internal static string AssignUsers_Preparation_Tooltip {
            get {
                return ResourceManager.GetString("AssignUsers_Preparation_Tooltip", resourceCulture);
            }
        }
        
        internal static string AssignUsers_Translation_Name {
            get {
                return ResourceManager.GetString("AssignUsers_Translation_Name", resourceCulture);
            }
        }
        
        internal static string AssignUsers_Translation_Tooltip {
            get {
                return ResourceManager.GetString("AssignUsers_Translation_Tooltip", resourceCulture);
            }
        }
        
        internal static string AssignUsers_Review_Name {
            get {
                return ResourceManager.GetString("AssignUsers_Review_Name", resourceCulture);
            }
        }
        
        internal static string AssignUsers_Review_Tooltip {
            get {
                return ResourceManager.GetString("AssignUsers_Review_Tooltip", resourceCulture);
            }
        }
        
        internal static string AssignUsers_Finalisation_Name {
            get {
                return ResourceManager.GetString("AssignUsers_Finalisation_Name", resourceCulture);
            }
        }
        
        internal static string AssignUsers_Finalisation_Tooltip {
            get {
                return ResourceManager.GetString("AssignUsers_Finalisation_Tooltip", resourceCulture);
            }
        }
        
        internal static string ManagerView_ChangeFilePhase_GroupTitle {
            get {
                return ResourceManager.GetString("ManagerView_ChangeFilePhase_GroupTitle", resourceCulture);
            }
        }
        
        internal static string ChangeFilePhase_Preparation_Name {
            get {
                return ResourceManager.GetString("ChangeFilePhase_Preparation_Name", resourceCulture);
            }
        }
        
        internal static string ChangeFilePhase_Preparation_Tooltip {
            get {
                return ResourceManager.GetString("ChangeFilePhase_Preparation_Tooltip", resourceCulture);
            }
        }
        
        internal static string ChangeFilePhase_Translation_Name {
            get {
                return ResourceManager.GetString("ChangeFilePhase_Translation_Name", resourceCulture);
            }
        }
        
        internal static string ChangeFilePhase_Translation_Tooltip {
            get {
                return ResourceManager.GetString("ChangeFilePhase_Translation_Tooltip", resourceCulture);
            }
        }
        
        internal static string ChangeFilePhase_Review_Name {
            get {
                return ResourceManager.GetString("ChangeFilePhase_Review_Name", resourceCulture);
            }
        }
        
        internal static string ChangeFilePhase_Review_Tooltip {
            get {
                return ResourceManager.GetString("ChangeFilePhase_Review_Tooltip", resourceCulture);
            }
        }
        
        internal static string ChangeFilePhase_Finalization_Name {
            get {
                return ResourceManager.GetString("ChangeFilePhase_Finalization_Name", resourceCulture);
            }
        }
        
        internal static string ChangeFilePhase_Finalization_Tooltip {
            get {
                return ResourceManager.GetString("ChangeFilePhase_Finalization_Tooltip", resourceCulture);
            }
        }
        
        internal static string GetLatestVersionCommand_Name {
            get {
                return ResourceManager.GetString("GetLatestVersionCommand_Name", resourceCulture);
            }
        }
        
        internal static string GetLatestVersionCommand_ToolTip {
            get {
                return ResourceManager.GetString("GetLatestVersionCommand_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectServer_GetSpecificFileVersion_Name {
            get {
                return ResourceManager.GetString("ProjectServer_GetSpecificFileVersion_Name", resourceCulture);
            }
        }
        
        internal static string ProjectServer_GetSpecificFileVersion_Description {
            get {
                return ResourceManager.GetString("ProjectServer_GetSpecificFileVersion_Description", resourceCulture);
            }
        }
        
        internal static string DeleteServerProject_CommandName {
            get {
                return ResourceManager.GetString("DeleteServerProject_CommandName", resourceCulture);
            }
        }
        
        internal static string DeleteServerProject_Tooltip {
            get {
                return ResourceManager.GetString("DeleteServerProject_Tooltip", resourceCulture);
            }
        }
        
        internal static string ProjectDetail_Server {
            get {
                return ResourceManager.GetString("ProjectDetail_Server", resourceCulture);
            }
        }
        
        internal static string ProjectDetail_Organization {
            get {
                return ResourceManager.GetString("ProjectDetail_Organization", resourceCulture);
            }
        }
        
        internal static string ProjectDetail_PublicationStatus {
            get {
                return ResourceManager.GetString("ProjectDetail_PublicationStatus", resourceCulture);
            }
        }
        
        internal static string FileDetail_CurrentPhase {
            get {
                return ResourceManager.GetString("FileDetail_CurrentPhase", resourceCulture);
            }
        }
        
        internal static string FileDetail_AssignedTo {
            get {
                return ResourceManager.GetString("FileDetail_AssignedTo", resourceCulture);
            }
        }
        
        internal static string FileDetail_LocalState {
            get {
                return ResourceManager.GetString("FileDetail_LocalState", resourceCulture);
            }
        }
        
        internal static string FileDetail_CheckedOutTo {
            get {
                return ResourceManager.GetString("FileDetail_CheckedOutTo", resourceCulture);
            }
        }
        
        internal static string FileDetail_CheckOutAt {
            get {
                return ResourceManager.GetString("FileDetail_CheckOutAt", resourceCulture);
            }
        }
        
        internal static string FileDetail_ServerFileVersion {
            get {
                return ResourceManager.GetString("FileDetail_ServerFileVersion", resourceCulture);
            }
        }
        
        internal static string FileDetail_LocalFileVersion {
            get {
                return ResourceManager.GetString("FileDetail_LocalFileVersion", resourceCulture);
            }
        }
        
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string ServerProjectDetailsProvider_CheckedOutOnlineUser {
            get {
                return ResourceManager.GetString("ServerProjectDetailsProvider_CheckedOutOnlineUser", resourceCulture);
            }
        }
        
        internal static string ServerFileVersion_NoVersionDownloaded {
            get {
                return ResourceManager.GetString("ServerFileVersion_NoVersionDownloaded", resourceCulture);
            }
        }
        
        internal static string FileRevision_NoComment {
            get {
                return ResourceManager.GetString("FileRevision_NoComment", resourceCulture);
            }
        }
        
        internal static string FileRevision_Format {
            get {
                return ResourceManager.GetString("FileRevision_Format", resourceCulture);
            }
        }
        
        internal static string GSFileIcon_Canceled {
            get {
                return ResourceManager.GetString("GSFileIcon_Canceled", resourceCulture);
            }
        }
        
        internal static string GSFileIcon_LocallyAdded {
            get {
                return ResourceManager.GetString("GSFileIcon_LocallyAdded", resourceCulture);
            }
        }
        
        internal static string GSFileIcon_Locked {
            get {
                return ResourceManager.GetString("GSFileIcon_Locked", resourceCulture);
            }
        }
        
        internal static string GSFileIcon_CheckedOutAndModified {
            get {
                return ResourceManager.GetString("GSFileIcon_CheckedOutAndModified", resourceCulture);
            }
        }
        
        internal static string GSFileIcon_CheckedOutByMe {
            get {
                return ResourceManager.GetString("GSFileIcon_CheckedOutByMe", resourceCulture);
            }
        }
        
        internal static string GSIconTooltip_CheckedOutOnlineUser {
            get {
                return ResourceManager.GetString("GSIconTooltip_CheckedOutOnlineUser", resourceCulture);
            }
        }
        
        internal static string DataGridItemModel_Null {
            get {
                return ResourceManager.GetString("DataGridItemModel_Null", resourceCulture);
            }
        }
        
    }
}
