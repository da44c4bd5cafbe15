namespace Garletor.TranslationStudio.ProjectManagement {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.ProjectManagement.StringResources", typeof(StringResources).Assembly);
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

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Category_Files {
            get {
                return ResourceManager.GetString("Category_Files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Category_ProjectManagement {
            get {
                return ResourceManager.GetString("Category_ProjectManagement", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CloseProjectAction_Description {
            get {
                return ResourceManager.GetString("CloseProjectAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CloseProjectAction_Name {
            get {
                return ResourceManager.GetString("CloseProjectAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CloseProjectsAction_Question {
            get {
                return ResourceManager.GetString("CloseProjectsAction_Question", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CompleteProjectCommand_Name {
            get {
                return ResourceManager.GetString("CompleteProjectCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CompleteProjectCommand_ToolTip {
            get {
                return ResourceManager.GetString("CompleteProjectCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CreateProjectTemplateCommand_Name {
            get {
                return ResourceManager.GetString("CreateProjectTemplateCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CreateProjectTemplateCommand_ToolTip {
            get {
                return ResourceManager.GetString("CreateProjectTemplateCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CurrentProjectComboBox_NoCurrentProjectItem {
            get {
                return ResourceManager.GetString("CurrentProjectComboBox_NoCurrentProjectItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Error_Invalid_Maximum_Batch_Size {
            get {
                return ResourceManager.GetString("Error_Invalid_Maximum_Batch_Size", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string InvalidTypeReceivedAsArgument {
            get {
                return ResourceManager.GetString("InvalidTypeReceivedAsArgument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ManageComplexTasksAction_Description {
            get {
                return ResourceManager.GetString("ManageComplexTasksAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ManageComplexTasksAction_Name {
            get {
                return ResourceManager.GetString("ManageComplexTasksAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ManageUsersAction_Description {
            get {
                return ResourceManager.GetString("ManageUsersAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ManageUsersAction_Name {
            get {
                return ResourceManager.GetString("ManageUsersAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NewProjectAction_Description {
            get {
                return ResourceManager.GetString("NewProjectAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NewProjectAction_Name {
            get {
                return ResourceManager.GetString("NewProjectAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NewProjectCommand_Name {
            get {
                return ResourceManager.GetString("NewProjectCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NewProjectCommand_ToolTip {
            get {
                return ResourceManager.GetString("NewProjectCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NullArgumentReceived {
            get {
                return ResourceManager.GetString("NullArgumentReceived", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenArchivedServerProjectWarning {
            get {
                return ResourceManager.GetString("OpenArchivedServerProjectWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenDeletedServerProjectWarning {
            get {
                return ResourceManager.GetString("OpenDeletedServerProjectWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectCommand_Name {
            get {
                return ResourceManager.GetString("OpenProjectCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenProjectCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFolder_GeneralError {
            get {
                return ResourceManager.GetString("OpenProjectFolder_GeneralError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFolder_ProjectNotFoundMessage {
            get {
                return ResourceManager.GetString("OpenProjectFolder_ProjectNotFoundMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFolderCommand_Name {
            get {
                return ResourceManager.GetString("OpenProjectFolderCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFolderCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenProjectFolderCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Project_DirectoryNotFound {
            get {
                return ResourceManager.GetString("Project_DirectoryNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectSettingsCommand_Name {
            get {
                return ResourceManager.GetString("ProjectSettingsCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectSettingsCommand_ToolTip {
            get {
                return ResourceManager.GetString("ProjectSettingsCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReactivateProjectAction_Question {
            get {
                return ResourceManager.GetString("ReactivateProjectAction_Question", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToInProgressCommand_Name {
            get {
                return ResourceManager.GetString("RevertToInProgressCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToInProgressCommand_ToolTip {
            get {
                return ResourceManager.GetString("RevertToInProgressCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SecureStudioOpenProject {
            get {
                return ResourceManager.GetString("SecureStudioOpenProject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string WrongNumberOfArgumentsReceived {
            get {
                return ResourceManager.GetString("WrongNumberOfArgumentsReceived", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectManagementService_RefreshingCloudProjects {
            get {
                return ResourceManager.GetString("ProjectManagementService_RefreshingCloudProjects", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFile_WrongFileExtension {
            get {
                return ResourceManager.GetString("OpenProjectFile_WrongFileExtension", resourceCulture);
            }
        }
    }
}
