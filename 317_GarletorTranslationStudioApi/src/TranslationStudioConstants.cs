using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Api
{
    /// <summary>
    /// Constants specific to the Translation Studio application.
    /// Derived from <see cref="StudioConstants"/> - includes base class constants.
    /// </summary>
    public class TranslationStudioConstants : StudioConstants
    {
        /// <summary>
        /// Sdlxliff file extension.
        /// </summary>
        public const string GarletorXliffExtension = ".sdlxliff";
        /// <summary>
        /// Action for showing license information
        /// </summary>
        public const string ShowLicenseDialogAction = "ShowLicenseDialogAction";

        // space string used for command bar labels in order to enable the command bar
        public const string EmptyLabel = " ";

        // project server related constants
        /// <summary>
        /// Project server connections settings category
        /// </summary>
        public const string ProjectServerSettingsCategory = "ProjectServerSettingsCategory";

        /// <summary>
        /// Separator between project actions
        /// </summary>
        public const string ProjectActionsSeparator = "ProjectServer.ProjectActionsSeparator";

        /// <summary>
        /// Action for publishing projects to a project server
        /// </summary>
        public const string PublishProjectAction = "ProjectServer.PublishProjectAction";

        /// <summary>
        /// Action for deleting projects from a project server
        /// </summary>
        public const string DeleteProjectAction = "ProjectServer.DeleteProjectAction";

        /// <summary>
        /// Wizard for publishing projects to a project server
        /// </summary>
        public const string PublishProjectWizard = "PublishProjectWizard";

        /// <summary>
        /// Publish Project Wizard - Step 1
        /// </summary>
        public const string PublishProjectWizard_FilesPage = "PublishProjectWizard_UserInputPage";

        /// <summary>
        /// Publish Project Wizard - Step 2 (select language directions - if multiple)
        /// </summary>
        public const string PublishProjectWizard_ProcessingPage = "PublishProjectWizard_ProcessingPage";

        /// <summary>
        /// Action for opening projects from a project server
        /// </summary>
        public const string OpenServerProjectAction = "ProjectServer.OpenServerProjectAction";

        /// <summary>
        /// Wizard for opening projects from a project server
        /// </summary>
        public const string OpenServerProjectWizard = "OpenServerProjectWizard";

        /// <summary>
        /// Separator between project file actions
        /// </summary>
        public const string ProjectServerFileActionsSeparator = "ProjectServer.ProjectFileActionsSeparator";

        /// <summary>
        /// Action for retrieving the latest version of project files
        /// </summary>
        public const string GetLatestVersionAction = "ProjectServer.GetLatestVersionAction";

        /// <summary>
        /// Action for retrieving a specific version of project files
        /// </summary>
        public const string GetSpecificVersionAction = "ProjectServer.GetSpecificVersionAction";

        /// <summary>
        /// Action for checking out project files
        /// </summary>
        public const string CheckOutAction = "ProjectServer.CheckOutAction";

        /// <summary>
        /// Operation for checking out project files
        /// </summary>
        public const string CheckOutProjectOperation = "CheckOutFilesOperation";

        /// <summary>
        /// Action for checking in project files
        /// </summary>
        public const string CheckInAction = "ProjectServer.CheckInAction";

        /// <summary>
        /// Action for canceling the checkout of project files
        /// </summary>
        public const string CancelCheckOutAction = "ProjectServer.CancelCheckOutAction";

        /// <summary>
        /// Action for forcing the checkin of project files
        /// </summary>
        public const string ForceCheckInAction = "ProjectServer.ForceCheckInAction";

        /// <summary>
        /// Action for undoing checkout of a project file.
        /// Replaces <see cref="CancelCheckOutAction"/>, <see cref="CheckInAction"/><see cref="ForceCheckInAction"/>
        /// Available in GARLETOR MideLix 2019.
        /// </summary>
        public const string UndoCheckOutAction = "ProjectServer.UndoCheckOutAction";

        /// <summary>
        /// Context Menu with Check In actions for SDLXLIFF user file.
        /// Replaces <see cref="CheckInAction"/>
        /// Available in GARLETOR MideLix 2019.
        /// </summary>
        public const string FileRibbonTab_CheckInMenu = "FileRibbonTab_CheckInMenu";

        /// <summary>
        /// Context Menu with Cancel Check Out actions for SDLXLIFF user file.
        /// Replaces <see cref="CancelCheckOutAction"/>, <see cref="ForceCheckInAction"/>
        /// Available in GARLETOR MideLix 2019.
        /// </summary>
        public const string FileRibbonTab_CancelCheckOutMenu = "FileRibbonTab_CancelCheckOutMenu";

        /// <summary>
        /// Menu separator between package actions and project server actions
        /// </summary>
        public const string FilesView_ServerActionsSeparator = "FilesView_ServerActionsMenuSeparator";

        // translation editor related
        /// <summary>
        /// Reviewer Review Configuration category
        /// </summary>
        public const string EditorView_ReviewConfiguration = "EditorView_ReviewConfiguration";

        /// <summary>
        /// SignOff Review Configuration category
        /// </summary>
        public const string EditorView_SignOffConfiguration = "EditorView_SignOffConfiguration";

        /// <summary>
        /// Action to focus on the active document
        /// </summary>
        public const string FocusEditorAction = "FocusEditorAction";

        /// <summary>
        /// The ID of the command for toggling the alternative translation layout
        /// </summary>
        public const string AlternativeTranslationLayoutActionId = "AlternativeTranslationLayoutAction";

        /// <summary>
        /// The ID of the translatable document editor settings object
        /// </summary>
        public const string TranslatableDocumentEditorSettingsId = "TranslatableDocumentEditorSettings";

        /// <summary>
        /// The ID of the setting for whether or not to open in the alternative translation layout
        /// </summary>
        public const string DisplayAlternativeTranslationLayoutSettingId = "DisplayAlternativeTranslationLayout";

        /// <summary>
        /// Alternative Translation Configuration category
        /// </summary>
        public const string EditorView_AlternativeTranslationConfiguration = "EditorView_AlternativeTranslationConfiguration";

        /// <summary>
        /// Translation Configuration category
        /// </summary>
        public const string EditorView_TranslationConfiguration = "EditorView_TranslationConfiguration";

        /// <summary>
        /// Confirmation Statistics ViewPart
        /// </summary>
        public const string EditorView_ConfirmationStatisticsViewPart = "EditorView_ConfirmationStatisticsViewPart";

        //group for batch tasks in files menu
        public const string FileRibbonTab_BatchTasksMenu = "TranslationStudio.File.BatchTasksMenu";

        #region File Ribbon

        #region File Tab

        /// <summary>
        /// Id of the File>New menu group.
        /// </summary>
        public const string FileMenu_New = "TranslationStudio.File.NewMenu";

        /// <summary>
        /// Id of the File>Open menu group.
        /// </summary>
        public const string FileMenu_Open = "TranslationStudio.File.OpenMenu";

        /// <summary>
        /// Id of the File>Open menu separator.
        /// </summary>
        public const string FileMenu_Open_Separator = "TranslationStudio.File.OpenMenu.Separator";

        /// <summary>
        /// Id of the File>Save menu group.
        /// </summary>
        public const string FileMenu_Save = "TranslationStudio.File.SaveMenu";
        
        /// <summary>
        /// Id of the File>PrintAndView menu group.
        /// </summary>
        public const string FileMenu_PrintAndView = "TranslationStudio.File.PrintAndView";

        /// <summary>
        /// Id of the Open File Ribbon Group.
        /// </summary>
        public const string HomeRibbonTab_OpenGroup = "TranslationStudio.FileRibbon.Open";

        /// <summary>
        /// Id of the File>Groupshare menu group.
        /// </summary>
        public const string HomeRibbonTab_GroupShareGroup = "TranslationStudio.File.GroupShare";

        /// <summary>
        /// Id of the File>View menu group.
        /// </summary>
        public const string HomeRibbonTab_ViewGroup = "TranslationStudio.File.View";

        /// <summary>
        /// Id of the file actions menu group on the Home/File ribbon tab
        /// </summary>
        public const string HomeRibbonTab_FileActionsRibbonGroup = "TranslationStudio.HomeRibbonTab.File.FileActions";

        /// <summary>
        /// Id of the file actions menu group on the Files view's Home/File ribbon tab
        /// </summary>
        public const string HomeRibbonTab_FilesViewFileActionsRibbonGroup = "TranslationStudio.HomeRibbonTab.FilesView.File.FileActions";

        /// <summary>
        /// Id of the file actions menu group on the Advanced/File ribbon tab
        /// </summary>
        public const string AdvancedRibbonTab_FileActionsRibbonGroup = "TranslationStudio.AdvancedRibbonTab.File.FileActions";

        /// <summary>
        /// Id of the ExternalPreview menu group.
        /// </summary>
        public const string HomeRibbonTab_ExternalPreviewRibbonGroup = "TranslationStudio.File.ExternalPreview";

        /// <summary>
        /// Id of the External Preview menu.
        /// </summary>
        public const string FileMenu_ExternalPreviewMenu = "EditorView.FileMenu.ExternalPreviewMenu";

        /// <summary>
        /// Id of the External Preview type selection menu.
        /// </summary>
        public const string FileMenu_ExternalPreviewTypesMenu = "EditorView.FileMenu.ExternalPreviewTypesMenu";

        /// <summary>
        /// Id of the Internal Preview menu.
        /// </summary>
        public const string FileMenu_InternalPreviewMenu = "EditorView.FileMenu.InternalPreviewMenu";

        /// <summary>
        /// Id of the Internal Preview type selection menu.
        /// </summary>
        public const string FileMenu_InternalPreviewTypesMenu = "EditorView.FileMenu.InternalPreviewTypesMenu";

        /// <summary>
        /// Id of the separator between View Tab Preview commands and other commands.
        /// </summary>
        public const string FileMenu_PreviewSeparator = "EditorView.FileMenu.PreviewSeparator";


        /// <summary>
        /// Id of the ManageServerConnections separator.
        /// </summary>
        public const string ManageServerConnectionsSeparator = "ManageServerConnectionsSeparator";

        /// <summary>
        /// Id of the ManageServerConnections action.
        /// </summary>
        public const string ManageServerConnectionsAction = "ManageServerConnectionsAction";

        /// <summary>
        /// Id of the OpenDocumentAction action.
        /// </summary>
        public const string OpenDocumentAction = "OpenDocumentAction";

        /// <summary>
        /// Id of the OpenDocumentWith menu item.
        /// </summary>
        public const string OpenDocumentWithAction = "OpenDocumentWith";

        /// <summary>
        /// Id of the RecentDocuments menu group.
        /// </summary>
        public const string FileMenu_RecentDocumentsMenu = "EditorView.FileMenu.RecentDocumentsMenu";

        /// <summary>
        /// Id of the Open actions separator.
        /// </summary>
        public const string EditorView_FileMenu_OpenActionsSeparator = "EditorView.FileMenu.OpenActions.Separator";

        #endregion

        #region Home Ribbon Tab

        /// <summary>
        /// Id of the Save action of the document.
        /// </summary>
        public const string SaveDocumentAction = "SaveDocument";

        /// <summary>
        /// Id of the SaveAs action of the document.
        /// </summary>
        public const string SaveDocumentAsAction = "SaveDocumentAs";

        /// <summary>
        /// Id of the SaveCopyAs action of the document.
        /// </summary>
        public const string SaveDocumentCopyAsAction = "SaveDocumentCopyAs";

        /// <summary>
        /// Id of the SaveSourceAs action of the document.
        /// </summary>
        public const string SaveSourceAsAction = "SaveSourceAs";

        /// <summary>
        /// Id of the SaveTargetAs action of the document.
        /// </summary>
        public const string SaveTargetAsAction = "SaveTargetAs";

        /// <summary>
        /// Id of Save actions separator.
        /// </summary>
        public const string FileRibbonTab_SaveActionsSeparator = "EditorView.HomeRibbon.SaveActions.Separator";

        /// <summary>
        /// Id of Tasks menu separator.
        /// </summary>
        public const string FileRibbonTab_TasksMenuSeparator = "EditorView.HomeRibbon.TasksMenu.Separator";

        /// <summary>
        /// Id of the CloseDocument action of the document.
        /// </summary>
        public const string CloseDocumentAction = "CloseDocumentAction";

        /// <summary>
        /// Id of the CloseAllDocuments action.
        /// </summary>
        public const string CloseAllDocumentsAction = "CloseAllDocumentsAction";

        /// <summary>
        /// Id of the SaveAllDocuments action.
        /// </summary>
        public const string SaveAllDocumentsAction = "SaveAllDocumentsAction";


        /// <summary>
        /// Id of the FileSettings of the document.
        /// </summary>
        public const string FileSettingsAction = "FileSettingsAction";

        /// <summary>
        /// Id of the Action to submit the active file for external review.
        /// </summary>
        public const string ExportForExternalReviewAction = "EditorView.ExportForExternalReviewAction";

        /// <summary>
        /// Id of the Action to update the current project's files from a collection of external review documents.
        /// </summary>
        public const string UpdateFromExternalReviewAction = "EditorView.UpdateFromExternalReviewAction";

        /// <summary>
        /// Id of the Action to update a project's files from the currently opened reviewed target file.
        /// </summary>
        public const string UpdateFromReviewedTargetFileAction = "EditorView.UpdateFromReviewedTargetFileAction";

        /// <summary>
        /// External Review Toolbar
        /// </summary>
        public const string ExternalReviewToolBar = "ExternalReviewToolBar";

        /// <summary>
        /// Update File Action Menu
        /// </summary>
        public const string UpdateFileActionMenu = "EditorView.UpdateFileActionMenu";

        #endregion

        #region Editor View

        /// <summary>
        /// Advanced display filter ViewPart.
        /// </summary>
        public const string AdvancedDisplayFilterViewPart = "AdvancedDisplayFilterViewPart";

        /// <summary>
        /// Internal preview ViewPart.
        /// </summary>
        public const string InternalPreviewViewPart = "EditorView.InternalPreviewViewPart";

        /// <summary>
        /// Internal preview view part toolbar.
        /// </summary>
        public const string InternalPreviewViewPartToolBar = "EditorView.InternalPreviewViewPartToolBar";

        /// <summary>
        /// Translation Quality Estimation ViewPart.
        /// </summary>
        public const string TqeViewPart = "EditorView.TqeViewPart";

        /// <summary>
        /// Comments ViewPart.
        /// </summary>
        public const string CommentsViewPart = "EditorView.CommentsViewPart";

        /// <summary>
        /// Comments ViewPart toolbar.
        /// </summary>
        public const string CommentsViewPartToolBar = "EditorView.CommentViewPartToolBar";

        /// <summary>
        /// Toolbar appearance changed when in edit mode.
        /// </summary>
        public const string CommentsViewPartEditToolBar = "EditorView.CommentViewEditToolBar";


        /// <summary>
        /// Show error type comments.
        /// </summary>
        public const string CommentsShowErrorsAction = "CommentsShowErrorAction";

        /// <summary>
        /// Show warning type comments.
        /// </summary>
        public const string CommentsShowWarningAction = "CommentsShowWarningAction";

        /// <summary>
        /// Show information type comments.
        /// </summary>
        public const string CommentsShowInformationAction = "CommentsShowInformationAction";

        /// <summary>
        /// Show comments for the active document only.
        /// </summary>
        public const string CommentsShowActiveDocumentOnlyAction = "CommentsShowActiveDocumentOnlyAction";

        /// <summary>
        /// Delete all comments.
        /// </summary>
        public const string DeleteAllCommentsAction = "delete-all-comments-id";

        /// <summary>
        /// Delete a comment.
        /// </summary>
        public const string DeleteCommentAction = "delete-comment-id";

        /// <summary>
        /// Edit a comment.
        /// </summary>
        public const string EditCommentAction = "edit-comment-id";

        /// <summary>
        /// Messages ViewPart.
        /// </summary>
        public const string MessagesViewPart = "EditorView.MessagesViewPart";

        /// <summary>
        /// Messages ViewPart toolbar.
        /// </summary>
        public const string MessagesViewPartToolBar = "EditorView.MessageViewPartToolBar";

        /// <summary>
        /// Message ViewPart toolbar separator.
        /// </summary>
        public const string MessagesViewPartToolBarSeparator = "EditorView.MessagesViewPartToolBarSeparator";

        /// <summary>
        /// Show error type messages.
        /// </summary>
        public const string MessagesShowErrorsAction = "MessagesShowErrorAction";

        /// <summary>
        /// Show warning type messages.
        /// </summary>
        public const string MessagesShowWarningsAction = "MessagesShowWarningAction";

        /// <summary>
        /// Show information type messages.
        /// </summary>
        public const string MessagesShowInformationAction = "MessagesShowInformationAction";

        /// <summary>
        /// Show messages for the active document only.
        /// </summary>
        public const string MessagesShowActiveDocumentOnlyAction = "MessagesShowActiveDocumentOnlyAction";

        /// <summary>
        /// Show ignored messages.
        /// </summary>
        public const string MessagesShowIgnoredMessagesAction = "MessagesShowIgnoredMessagesAction";

        /// <summary>
        /// Separator before ignore a message.
        /// </summary>
        public const string IgnoreMessageSeparator = "IgnoreMessageSeparator";

        /// <summary>
        /// Ignore a message.
        /// </summary>
        public const string IgnoreMessageAction = "IgnoreMessageAction";

        /// <summary>
        /// Restore a message.
        /// </summary>
        public const string RestoreMessageAction = "RestoreMessageAction";

        /// <summary>
        /// Separator before ignore all messages.
        /// </summary>
        public const string IgnoreAllMessagesSeparator = "IgnoreAllMessageSeparator";

        /// <summary>
        /// Ignore all messages.
        /// </summary>
        public const string IgnoreAllMessagesAction = "IgnoreAllMessageAction";

        /// <summary>
        /// Restore all messages.
        /// </summary>
        public const string RestoreAllMessagesAction = "RestoreAllMessageAction";

        /// <summary>
        /// Separator before delete a message.
        /// </summary>
        public const string DeleteMessageSeparator = "DeleteMessageSeparator";

        /// <summary>
        /// Delete a message.
        /// </summary>
        public const string DeleteMessageAction = "DeleteMessageAction";

        /// <summary>
        /// Delete all message.
        /// </summary>
        public const string DeleteAllMessagesAction = "DeleteAllMessagesAction";

        /// <summary>
        /// TQAs ViewPart.
        /// </summary>
        public const string TQAsViewPart = "EditorView.TQAsViewPart";

        /// <summary>
        /// TQAs ViewPart toolbar.
        /// </summary>
        public const string TQAsViewPartToolBar = "EditorView.TQAViewPartToolBar";

        /// <summary>
        /// Show translation quality assessments for the active document only.
        /// </summary>
        public const string TQAsShowActiveDocumentOnlyAction = "TQAsShowActiveDocumentOnlyAction";

        /// <summary>
        /// Delete all translation quality assessments.
        /// </summary>
        public const string DeleteAllTQAsId = "delete-all tqas-id";

        /// <summary>
        /// Delete a translation quality assessment.
        /// </summary>
        public const string DeleteTQAId = "delete-tqa-id";

        /// <summary>
        /// Edit a translation quality assessment.
        /// </summary>
        public const string EditTQAId = "edit-tqa-id";


        /// <summary>
        /// TM lookup results ViewPart.
        /// </summary>
        public const string NewTranslationMemoryViewPart = "EditorView.NewTranslationMemoryViewPart";

        /// <summary>
        /// TM lookup results ViewPart.
        /// </summary>
        public const string TranslationMemoryViewPart = "EditorView.TranslationMemoryViewPart";

        /// <summary>
        /// TM lookup results ViewPart toolbar.
        /// </summary>
        public const string TranslationMemoryViewPartToolBar = "EditorView.TranslationMemoryToolBar";

        /// <summary>
        /// Id for the command bar control menu separator in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string TranslationMemoryViewPartToolBar_OpenActionsSeparator = "EditorView.TranslationMemoryToolBarOpenActionsSeparator";

        /// <summary>
        /// Select previous match action.
        /// </summary>
        public const string SelectPreviousMatchAction = "SelectPreviousMatchAction";

        /// <summary>
        /// Select next match action.
        /// </summary>
        public const string SelectNextMatchAction = "SelectNextMatchAction";

        /// <summary>
        /// TM Projects author settings action.
        /// </summary>
        public const string TMProjectSettingsAction = "TMProjectSettingsAction";

        /// <summary>
        /// TM Projects author settings action. Context TB action.
        /// </summary>
        public const string TMProjectSettingsToolbarAction = "TMProjectSettingsContextAction";

        /// <summary>
        /// Id for the command bar control menu separator in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string TranslationMemoryViewPartToolBar_NavigationActionsSeparator = "EditorView.TranslationMemoryToolBar.NavigationActions.Separator";
        /// <summary>
        /// Id for the command bar control menu separator in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string TranslationMemoryViewPartToolBar_CopySourceToTargetSeparator = "TranslationMemoryViewPartToolBar_CopySourceToTargetSeparator";

        /// <summary>
        /// Id for the apply active segment translation command bar control in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string ApplyActiveSegmentTranslationAction = "ApplyActiveSegmentTranslationAction";

        /// <summary>
        /// Id for the apply translation menu item in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string ApplyTranslationAction = "ApplyTranslationAction";

        /// <summary>
        /// Id for the apply fragment match menu item in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string ApplyFragmentMatchAction = "ApplyFragmentMatchAction";

        /// <summary>
        /// Id for the apply non-repaired translation menu item in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string ApplyNonRepairedTranslationAction = "ApplyNonRepairedTranslationAction";

        /// <summary>
        /// Id for the translate active segment menu item in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string TranslateActiveSegmentAction = "TranslateActiveSegmentAction";
        
        /// <summary>
        /// Id for the add new translation to translation memory menu item in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string AddNewTranslationToTranslationMemoryAction = "AddNewTranslationToTranslationMemoryAction";

        /// <summary>
        /// Id for the command bar control menu separator in the TM lookup results view part toolbar and menus.
        /// </summary>
        public const string TranslationMemoryViewPartToolBar_UpdateTMSeparator = "EditorView.TranslationMemoryViewPartToolBar_UpdateTMSeparator";

        /// <summary>
        /// Select match 1 action.
        /// </summary>
        public const string SelectMatch1Action = "SelectMatch1Action";

        /// <summary>
        /// Select match 2 action.
        /// </summary>
        public const string SelectMatch2Action = "SelectMatch2Action";

        /// <summary>
        /// Select match 3 action.
        /// </summary>
        public const string SelectMatch3Action = "SelectMatch3Action";

        /// <summary>
        /// Select match 4 action.
        /// </summary>
        public const string SelectMatch4Action = "SelectMatch4Action";

        /// <summary>
        /// Select match 5 action.
        /// </summary>
        public const string SelectMatch5Action = "SelectMatch5Action";

        /// <summary>
        /// Select match 6 action.
        /// </summary>
        public const string SelectMatch6Action = "SelectMatch6Action";

        /// <summary>
        /// Select match 7 action.
        /// </summary>
        public const string SelectMatch7Action = "SelectMatch7Action";

        /// <summary>
        /// Select match 8 action.
        /// </summary>
        public const string SelectMatch8Action = "SelectMatch8Action";

        /// <summary>
        /// Select match 9 action.
        /// </summary>
        public const string SelectMatch9Action = "SelectMatch9Action";
        
        /// <summary>
        /// Highlight the TM view ViewPart.
        /// </summary>
        public const string HighlightTmView = "HighlightTmView";

        /// <summary>
        /// Id identifying the TM Lookup view part menu.
        /// </summary>
        public const string TranslationMemoryViewPartMenu = "EditorView.TranslationMemoryMenu";

        /// <summary>
        /// Id of the command bar control menu separator in the TM Lookup results view part menus.
        /// </summary>
        public const string TranslationMemoryViewPartMenu_OpenActionsSeparator = "EditorView.TranslationMemoryMenu.OpenActions.Separator";

        /// <summary>
        /// Id of the command bar control menu separator in the TM Lookup results view part menus.
        /// </summary>
        public const string TranslationMemoryViewPartMenu_ClearActionsSeparator = "TranslationMemoryViewPartMenu_ClearActionsSeparator";

        /// <summary>
        /// Id of the command bar control menu separator in the TM Lookup results view part menus.
        /// </summary>
        public const string TranslationMemoryViewPartMenu_NavigationActionsSeparator = "EditorView.TranslationMemoryMenu.NavigationActions.Separator";

        /// <summary>
        /// Id for the command to lookup the selected TM result.
        /// </summary>
        public const string LookupTranslationMemoryResultSelectionAction = "LookupTranslationMemoryResultSelectionAction";

        /// <summary>
        /// Id for the command to edit the selected TM result.
        /// </summary>
        public const string EditCurrentTranslationUnitAction = "EditCurrentTranslationUnitAction";

        /// <summary>
        /// Id for the command to delete the selected TM result.
        /// </summary>
        public const string DeleteCurrentTranslationUnitAction = "DeleteCurrentTranslationUnitAction";

        /// <summary>
        /// Id for the command to toggle the focus in the TM Results view between the source and target columns.
        /// </summary>
        public const string TranslationResultsToggleSourceTargetFocusAction = "TranslationResultsToggleSourceTargetFocusAction";

        /// <summary>
        /// Subsegment Matches ViewPart.
        /// </summary>
        public const string SubsegmentMatchesViewPart = "EditorView.SubsegmentMatchesViewPart";

        /// <summary>
        /// Concordance Search results ViewPart.
        /// </summary>
        public const string ConcordanceSearchViewPart = "EditorView.ConcordanceSearchViewPart";

        /// <summary>
        /// Concordance Search results ViewPart toolbar.
        /// </summary>
        public const string ConcordanceSearchViewPartToolBar = "EditorView.ConcordanceSearchViewPartToolBar";

        /// <summary>
        /// Id of the concordance search text box.
        /// </summary>
        public const string ConcordanceSearchViewPartToolBar_SearchTextBox = "ConcordanceSearchViewPartToolBar_SearchTextBox";

        /// <summary>
        /// Id of the concordance search options dropdown.
        /// </summary>
        public const string ConcordanceSearchViewPartToolBar_SearchActionMenu = "ConcordanceSearchViewPartToolBar_SearchActionMenu";

        /// <summary>
        /// Id of the search source button.
        /// </summary>
        public const string ConcordanceSearchViewPartToolBar_SearchSourceAction = "ConcordanceSearchViewPartToolBar_SearchSourceAction";

        /// <summary>
        /// Id of the search target button.
        /// </summary>
        public const string ConcordanceSearchViewPartToolBar_SearchTargetAction = "ConcordanceSearchViewPartToolBar_SearchTargetAction";

        /// <summary>
        /// Toggle searching in bidirectional mode
        /// </summary>
        public const string ConcordanceSearchViewPart_ToggleConcordanceSearchTypeAction = "ConcordanceSearchViewPart_ToggleConcordanceSearchTypeAction";

        /// <summary>
        /// Show the previous results.
        /// </summary>
        public const string ShowPreviousConcordanceResultsAction = "ShowPreviousConcordanceResultsAction";

        /// <summary>
        /// Show the next results.
        /// </summary>
        public const string ShowNextConcordanceResultsAction = "ShowNextConcordanceResultsAction";

        /// <summary>
        /// Remove all concordance results from the results window.
        /// </summary>
        public const string ClearConcordanceWindowAction = "ClearConcordanceWindowAction";

        /// <summary>
        /// Id for the Add new term concordance search command bar control in the concordance search results view part toolbar and menus.
        /// </summary>
        public const string AddNewTermAction = "AddNewTermAction";

        /// <summary>
        /// Id for the Quick Add new term concordance search command bar control in the concordance search results view part toolbar and menus.
        /// </summary>
        public const string QuickAddNewTermAction = "QuickAddNewTermAction";

        /// <summary>
        /// Id for the command to toggle the focus in the Concordance Search results view between the source and target columns.
        /// </summary>
        public const string ConcordanceSearchToggleSourceTargetFocusAction = "ToggleConcordanceSearchSourceTargetFocusAction";

        /// <summary>
        /// Id for the command to insert the selected result item in the Concordance Search results view.
        /// </summary>
        public const string InsertConcordanceSearchResultSelectionAction = "InsertConcordanceSearchResultSelectionAction";

        /// <summary>
        /// Id for the command to lookup the selected result item in the Concordance Search results view.
        /// </summary>
        public const string LookupConcordanceSearchResultSelectionAction = "LookupConcordanceSearchResultSelectionAction";

        /// <summary>
        /// Id for the command to search text in Concordance Search results view.
        /// </summary>
        public const string ConcordanceSearchAction = "ConcordanceSearchAction";

        #endregion

        #region StandardToolBar

        /// <summary>
        /// Id for the command bar control menu separator in the standard view part toolbar.
        /// </summary>
        public const string StandardToolBar_TranslationMemoryActionsSeparator = "StandardToolBar_TranslationMemoryActionsSeparator";

        #endregion

        #region Edit Ribbon

        #region Confirm Actions
        /// <summary>
        /// Id for the comment actions Separator.
        /// </summary>
        public const string StandardToolBar_CommentActions_Separator = "StandardToolBar_CommentActions_Separator";

        /// <summary>
        /// Id for the merge/split actions Separator.
        /// </summary>
        public const string StandardToolBar_MergeSplitActions_Separator = "StandardToolBar_MergeSplitActions_Separator";

        /// <summary>
        /// Id for the tag display actions Separator.
        /// </summary>
        public const string StandardToolBar_TagDisplayModeActions_Separator = "StandardToolBar_TagDisplayModeActions_Separator";

        /// <summary>
        /// Id for the confirm segment actions Separator.
        /// </summary>
        public const string StandardToolBar_ConfirmSegmentActions_Separator = "StandardToolBar_ConfirmSegmentActions_Separator";

        /// <summary>
        /// Id for the tag formatting window action Separator.
        /// </summary>
        public const string StandardToolBar_LaunchTagFormattingWindowAction_Separator = "StandardToolBar_LaunchTagFormattingWindowAction_Separator";

        /// <summary>
        /// Id for the track changes actions Separator.
        /// </summary>
        public const string StandardToolBar_TrackChangesActions_Separator = "StandardToolBar_TrackChangesActions_Separator";
        #endregion

        #region TranslationReviewToolBar

        /// <summary>
        /// Id for the review changes toolbar
        /// </summary>
        public const string TranslationReviewToolBar = "EditorView.TranslationReviewToolBar";
        #endregion

        #region MultiTerm

        /// <summary>
        /// Id of the MultiTerm recognition ViewPart.
        /// </summary>
        public const string MultiTermRecognitionViewPart = "EditorView.MultiTermRecognitionViewPart";

        /// <summary>
        /// MultiTerm recognition context menu.
        /// </summary>
        public const string MultiTermRecognitionContextMenu = "EditorView.MultiTermRecognitionContextMenu";
        
        /// <summary>
        /// MultiTerm recognition ViewPart toolbar.
        /// </summary>
        public const string MultiTermRecognitionToolBar = "Editor.MultiTermRecognitionViewPartToolbar";

        /// <summary>
        /// Id of the command to view term details in the multi term recognition results window.
        /// </summary>
        public const string MultiTermRecognitionViewTermDetailAction = "MultiTermRecognitionViewTermDetailAction";

        /// <summary>
        /// Id of the command to insert translation in the multi term recognition results window.
        /// </summary>
        public const string MultiTermRecognitionInsertTranslationAction = "MultiTermRecognitionInsertTranslationAction";

        /// <summary>
        /// Id of the command to show hit list settings in the multi term recognition results window.
        /// </summary>
        public const string MultiTermRecognitionHitListSettingsAction = "MultiTermRecognitionHitListSettingsAction";

        /// <summary>
        /// Id of the command to show hit list settings in the multi term search results window.
        /// </summary>
        public const string MultiTermSearchHitListSettingsAction = "MultiTermSearchHitListSettingsAction";

        /// <summary>
        /// Id of the command to show options in the multi term results window.
        /// </summary>
        public const string MultiTermSettingsAction = "MultiTermSettingsAction";

        /// <summary>
        /// Id of the command to show hit list settings (both multi term recognition and search windows).
        /// </summary>
        public const string MultiTermHitListSettingsAction = "MultiTermHitListSettingsAction";

        /// <summary>
        /// Id of the MultiTerm Results ViewPart
        /// </summary>
        public const string MultiTermViewPart = "Editor.MultiTermViewPart";

        /// <summary>
        /// Id of the command to add a new term concordance search command bar in the MultiTerm Results ViewPart
        /// </summary>
        public const string MultiTermAddNewTermAction = "MultiTermAddNewTermAction";

        /// <summary>
        /// Id of the command to quick add a new term concordance search command bar in the MultiTerm Results ViewPart
        /// </summary>
        public const string MultiTermQuickAddNewTermAction = "MultiTermQuickAddNewTermAction";

        /// <summary>
        /// Id of the command to save a new term concordance search command bar in the MultiTerm Results ViewPart
        /// </summary>
        public const string MultiTermSaveTermAction = "MultiTermSaveTermAction";

        /// <summary>
        /// Id of the command to cancel adding a new term concordance search command bar in the MultiTerm Results ViewPart
        /// </summary>
        public const string MultiTermCancelTermAction = "MultiTermCancelTermAction";

        /// <summary>
        /// Id of the MultiTerm Search ViewPart
        /// </summary>
        public const string MultiTermSearchViewPart = "Editor.MultiTermSearchViewPart";

        /// <summary>
        /// Id of the MultiTerm Search ViewPart toolbar
        /// </summary>
        public const string MultiTermSearchToolBar = "Editor.MultiTermSearchToolBar";

        /// <summary>
        /// Id of the command to search in the MultiTerm Results ViewPart
        /// </summary>
        public const string MultiTermFuzzySearchAction = "MultiTermFuzzySearchAction";

        /// <summary>
        /// Id of the command to show the options in the MultiTerm Results ViewPart
        /// </summary>
        public const string MultiTermSearchOptionsAction = "MultiTermSearchOptionsAction";

        /// <summary>
        /// Id of the command to view term details in the multi term search results window.
        /// </summary>
        public const string MultiTermSearchViewTermDetailAction = "MultiTermSearchViewTermDetailAction";

        /// <summary>
        /// Id of the command to insert translation in the multi term search results window.
        /// </summary>
        public const string MultiTermSearchInsertTranslationAction = "MultiTermSearchInsertTranslationAction";

        /// <summary>
        /// Multi term search context menu.
        /// </summary>
        public const string MultiTermSearchContextMenu = "EditorView.MultiTermSearchContextMenu";
        #endregion

        /// <summary>
        /// Id of the Editor Settings category.
        /// </summary>
        public const string Editor_SettingsPageCategory = "Editor_SettingsPageCategory";

        /// <summary>
        /// Id of the General settings page.
        /// </summary>
        public const string Editor_General_SettingsPage = "Editor_General_SettingsPage";

        /// <summary>
        /// Id of the TranslationMemoryWindow settings page.
        /// </summary>
        public const string Editor_TranslationMemoryWindow_SettingsPage = "Editor_TranslationMemoryWindow_SettingsPage";

        /// <summary>
        /// Id of the SubsegmentMatchesWindow settings page.
        /// </summary>
        public const string Editor_SubsegmentMatchesWindow_SettingsPage = "Editor_SubsegmentMatchesWindow_SettingsPage";

        /// <summary>
        /// Id of the ConcordanceWindow settings page.
        /// </summary>
        public const string Editor_ConcordanceSearchWindow_SettingsPage = "Editor_ConcordanceWindow_SettingsPage";

        /// <summary>
        /// Id of the Automation settings page.
        /// </summary>
        public const string Editor_Automation_SettingsPage = "Editor_Automation_SettingsPage";

        /// <summary>
        /// Id of the IntelliSense settings page.
        /// </summary>
        public const string Editor_Intellisense_SettingsPage = "Editor_Intellisense_SettingsPage";

        /// <summary>
        /// Id of the IntelliSense AutoText settings page.
        /// </summary>
        public const string Editor_Intellisense_AutoText_SettingsPage = "IntellisenseUserPreference-AutoText";

        /// <summary>
        /// Id of the SpellCheck settings page.
        /// </summary>
        public const string Editor_SpellCheck_SettingsPage = "Editor_SpellCheck_SettingsPage";
        
        /// <summary>
        /// Id of the AutoCorrect settings page.
        /// </summary>
        public const string Editor_AutoCorrect_SettingsPage = "Editor_AutoCorrect_SettingsPage";

        /// <summary>
        /// Id of the Autopropagate settings page.
        /// </summary>
        public const string Editor_Autopropagate_SettingsPage = "Editor_Autopropagate_SettingsPage";

        /// <summary>
        /// Id of the HitList settings page.
        /// </summary>
        public const string Editor_HitList_SettingsPage = "Editor_HitList_SettingsPage";

        /// <summary>
        /// Id of the Colors settings page.
        /// </summary>
        public const string Editor_Colors_SettingsPage = "Editor_Colors_SettingsPage";

        /// <summary>
        /// Id of the Fonts settings page.
        /// </summary>
        public const string Editor_Fonts_SettingsPage = "Editor_Fonts_SettingsPage";

        /// <summary>
        /// Id of the Languages settings page.
        /// </summary>
        public const string Editor_Languages_SettingsPage = "Editor_Languages_SettingsPage";

        /// <summary>
        /// Id of the Advanced settings page.
        /// </summary>
        public const string Editor_Advanced_SettingsPage = "Editor_Advanced_SettingsPage";

        /// <summary>
        /// Id of the TrackChanges settings page.
        /// </summary>
        public const string Editor_TrackChanges_SettingsPage = "Editor_TrackChanges_SettingsPage";

        #endregion

        /// <summary>
        /// Action for print preview.
        /// </summary>
        public const string FileRibbonTab_PrintPreviewAction = "FileRibbonTab_PrintPreviewAction";
        
        /// <summary>
        /// Command bar separator for print preview mode (used only for print preview mode)
        /// </summary>
        public const string FileRibbonTab_PrintPreviewActionSeparator = "FileRibbonTab_PrintPreviewActionSeparator";

        /// <summary>
        /// Context action for print preview (used only for print preview mode)
        /// </summary>
        public const string FileRibbonTab_PrintPreviewContextAction = "FileRibbonTab_PrintPreviewContextAction";

        #region Edit Menu

        /// <summary>
        /// Id of the Edit Menu.
        /// </summary>
        public const string EditMenu = "EditorView.EditMenu";

        /// <summary>
        /// Id of the Undo action.
        /// </summary>
        public const string UndoAction = "Undo";

        /// <summary>
        /// Id of the Redo action.
        /// </summary>
        public const string RedoAction = "Redo";

        /// <summary>
        /// Id of the Undo/Redo actions separator.
        /// </summary>
        public const string EditMenu_UndoActionsSeparator = "EditorView.EditMenu.UndoActions.Separator";

        /// <summary>
        /// Id of the Cut action.
        /// </summary>
        public const string CutAction = "Cut";

        /// <summary>
        /// Id of the Copy action.
        /// </summary>
        public const string CopyAction = "Copy";

        /// <summary>
        /// Id of the Paste action.
        /// </summary>
        public const string PasteAction = "Paste";

        /// <summary>
        /// Id of the Find action.
        /// </summary>
        public const string FindAction = "Find";

        /// <summary>
        /// Id of the FindNext action.
        /// </summary>
        public const string FindNextAction = "FindNext";

        /// <summary>
        /// Id of the FindPrevious action.
        /// </summary>
        public const string FindPreviousAction = "FindPrevious";

        /// <summary>
        /// Id of the Replace action.
        /// </summary>
        public const string ReplaceAction = "Replace";

        /// <summary>
        /// Id of the clipboard actions separator.
        /// </summary>
        public const string EditMenu_ClipboardActionsSeparator = "EditMenu_ClipboardActionsSeparator";

        /// <summary>
        /// Id of the SelectAll action.
        /// </summary>
        public const string SelectAllAction = "SelectAllAction";

        /// <summary>
        /// Id of the SelectAll actions separator.
        /// </summary>
        public const string EditMenu_SelectAllActionSeparator = "EditMenu_SelectAllActionSeparator";

        /// <summary>
        /// Id of the GoTo action.
        /// </summary>
        public const string GoToAction = "EditorView.EditMenu.GoTo";

        /// <summary>
        /// Id of the RepeatGoTo action.
        /// </summary>
        public const string RepeatGoToAction = "EditorView.EditMenu.RepeatGoTo";

        /// <summary>
        /// Id of the GoTo actions separator.
        /// </summary>
        public const string EditMenu_GoToActionSeparator = "EditMenu_GoToActionSeparator";

        /// <summary>
        /// Id of the CopySourceToTarget action.
        /// </summary>
        public const string CopySourceToTargetAction = "CopySourceToTargetAction";

        /// <summary>
        /// Id of the CopyAllSourceToTarget action.
        /// </summary>
        public const string CopyAllSourceToTargetAction = "CopyAllSourceToTargetAction";

        /// <summary>
        /// Id of the ClearTargetSegment action.
        /// </summary>
        public const string ClearTargetSegmentAction = "ClearTargetSegmentAction";

        /// <summary>
        /// Id of the ClearUnconfirmedTargetSegments action.
        /// </summary>
        public const string ClearUnconfirmedTargetSegmentsAction = "ClearUnconfirmedTargetSegmentsAction";

        #region Edit Ribbon

        /// <summary>
        /// Id of the Confirm menu.
        /// </summary>
        public const string TranslationMenu_ConfirmMenu = "TranslationMenu_ConfirmMenu";

        /// <summary>
        /// Id of the ConfirmAndMoveToNextUnconfirmedSegment action.
        /// </summary>
        public const string ConfirmAndMoveToNextUnconfirmedSegmentAction = "ConfirmAndMoveToNextUnconfirmedSegmentAction";

        /// <summary>
        /// Id of the ConfirmAndMoveToNextSegment action.
        /// </summary>
        public const string ConfirmAndMoveToNextSegmentAction = "ConfirmAndMoveToNextSegmentAction";

        /// <summary>
        /// Id of the ConfirmAndTranslateUntilNextFuzzyMatch action.
        /// </summary>
        public const string ConfirmAndTranslateUntilNextFuzzyMatchAction = "ConfirmAndTranslateUntilNextFuzzyMatchAction";

        /// <summary>
        /// Id of the ConfirmAndRemainOnTheCurrentSegment action.
        /// </summary>
        public const string ConfirmAndRemainOnTheCurrentSegmentAction = "ConfirmAndRemainOnTheCurrentSegmentAction";

        /// <summary>
        /// Id of the Reject action.
        /// </summary>
        public const string RejectSegmentAction = "RejectSegmentAction";

        /// <summary>
        /// Id of the ReviewOrSignOffComplete action.
        /// </summary>
        public const string ReviewOrSignOffCompleteAction = "ReviewOrSignOffCompleteAction";

        /// <summary>
        /// Id of the ChangeCaseAction.
        /// </summary>
        public const string ChangeCaseAction = "ChangeCaseAction";

        /// <summary>
        /// Id for the Change Case action including the keyboard keys
        /// </summary>
        public const string ChangeCaseKeyboardAction = "ChangeCaseKeyboardAction";

        /// <summary>
        /// Id of the confirm actions separator.
        /// </summary>
        public const string ConfirmActions_Separator = "ConfirmActions_Separator";

        #endregion

        /// <summary>
        /// Id of the ToggleSourceEditing action.
        /// </summary>
        public const string ToggleSourceEditingAction = "ToggleSourceEditingAction";

        /// <summary>
        /// Id of the AdaptFontSizes action.
        /// </summary>
        public const string AdaptFontSizesAction = "AdaptFontSizesAction";

        /// <summary>
        /// Id of the AdaptFontSizesGrow action.
        /// </summary>
        public const string AdaptFontSizesGrowAction = "AdaptFontSizesGrowAction";

        /// <summary>
        /// Id of the AdaptFontSizesShrink action.
        /// </summary>
        public const string AdaptFontSizesShrinkAction = "AdaptFontSizesShrinkAction";

        /// <summary>
        /// Id of the ConcordanceSourceSearch action.
        /// </summary>
        public const string ConcordanceSourceSearchAction = "ConcordanceSourceSearchAction";

        /// <summary>
        /// Id of the ConcordanceTargetSearch action.
        /// </summary>
        public const string ConcordanceTargetSearchAction = "ConcordanceTargetSearchAction";

        #region Edit Ribbon

        #region Comment Actions

        /// <summary>
        /// Ids for the merge status.
        /// </summary>
        public const string MergedParagraph = "MergedParagraph";
        /// <summary>
        /// Shares the "merge status" summary above with MergedParagraph and MergeStatus. As a
        /// const, the literal is copied into every assembly that uses it, so changing the value
        /// takes effect only after those plugins are rebuilt.
        /// </summary>
        public const string MergedSegment = "MergedSegment";
        /// <summary>
        /// Same group as MergedParagraph and MergedSegment. Like those two, the value equals the
        /// member name.
        /// </summary>
        public const string MergeStatus = "MergeStatus";

        /// <summary>
        /// Id of the MergeSegments action.
        /// </summary>
        public const string MergeSegmentsAction = "MergeSegmentsAction";

        /// <summary>
        /// Id of the SplitSegments action.
        /// </summary>
        public const string SplitSegmentsAction = "SplitSegmentsAction";

        /// <summary>
        /// Id of the Add comment action.
        /// </summary>
        public const string AddCommentAction = "AddCommentAction";

        /// <summary>
        /// Id of the Add comment action for context menu.
        /// </summary>
        public const string AddCommentContextAction = "AddCommentContextAction";

        /// <summary>
        ///  Add Translation quality asessment to the context menu
        /// </summary>
        public const string AddTQAContextAction = "AddTQAContextAction";

        /// <summary>
        /// Id of the Edit comment action for context menu.
        /// </summary>
        public const string EditCommentContextAction = "CommentContextAction";

        /// <summary>
        /// Id of the GotoNextComment action.
        /// </summary>
        public const string GotoNextCommentAction = "GotoNextCommentAction";

        /// <summary>
        /// Id of the GotoPreviousComment action.
        /// </summary>
        public const string GotoPreviousCommentAction = "GotoPreviousCommentAction";

        #endregion

        /// <summary>
        /// Id of the GoToNextSourceSegmentFormatting action.
        /// </summary>
        public const string GoToNextSourceSegmentFormattingAction = "GoToNextSourceSegmentFormattingAction";

        /// <summary>
        /// Id of the GoToPreviousSourceSegmentFormatting action.
        /// </summary>
        public const string GoToPreviousSourceSegmentFormattingAction = "GoToPreviousSegmentFormattingAction";

        /// <summary>
        /// Id of the GoToHome action.
        /// </summary>
        public const string GoToHomeAction = "GoToHomeAction";

        /// <summary>
        /// Id of the InsertSourceSegmentFormatting action.
        /// </summary>
        public const string InsertSourceSegmentFormattingAction = "InsertSourceSegmentFormattingAction";

        /// <summary>
        /// Id of the ClearSelectedTagFormatting action.
        /// </summary>
        public const string ClearSelectedTagFormattingAction = "ClearSelectedTagFormattingAction";

        /// <summary>
        /// Id of the ClearTagFormatting action.
        /// </summary>
        public const string ClearTagFormattingAction = "ClearTagFormattingAction";

        /// <summary>
        /// Id of the SelectPreviousRowContent action.
        /// </summary>
        public const string SelectPreviousRowContentAction = "SelectPreviousRowContentAction";

        /// <summary>
        /// Id of the SelectNextRowContent action.
        /// </summary>
        public const string SelectNextRowContentAction = "SelectNextRowContentAction";

        /// <summary>
        /// Id of the DeleteToEndOfRow action.
        /// </summary>
        public const string DeleteToEndOfRowAction = "DeleteToEndOfRowAction";

        /// <summary>
        /// Id of the DeleteToNextTag action.
        /// </summary>
        public const string DeleteToNextTagAction = "DeleteToNextTagAction";

        /// <summary>
        /// Id of the AutoTagPlacement action.
        /// </summary>
        public const string AutoTagPlacementAction = "AutoTagPlacementAction";


        /// <summary>
        /// Id of the MoveToNextSegment action in the row list.
        /// </summary>
        public const string MoveToNextSegmentAction = "MoveToNextSegmentAction";

        /// <summary>
        /// Id of the MoveToPreviousSegment action in the row list.
        /// </summary>
        public const string MoveToPreviousSegmentAction = "MoveToPreviousSegmentAction";

        /// <summary>
        /// Id of the GotoSegment combo action.
        /// </summary>
        public const string GotoSegmentAction = "GotoSegmentAction";

        /// <summary>
        /// Id of the Show combo action.
        /// </summary>
        public const string NavigationActions_FilterComboBox = "StandardToolBar_NavigationActions_FilterComboBox";


        /// <summary>
        /// Id of the editor navigation actions separator.
        /// </summary>
        public const string NavigationActions_Separator = "NavigationActions_Separator";

        /// <summary>
        /// Id of the RealiseGhostTag action.
        /// </summary>
        public const string RealiseGhostTagAction = "RealiseGhostTagAction";

        /// <summary>
        /// Id of the LockContent action.
        /// </summary>
        public const string LockContentAction = "LockContentAction";

        /// <summary>
        /// Id of the ToggleSourceTarget action.
        /// </summary>
        public const string ToggleSourceTargetAction = "ToggleSourceTargetAction";

        /// <summary>
        /// Id of the FocusNextRow action.
        /// </summary>
        public const string FocusNextRowAction = "FocusNextRowAction";

        /// <summary>
        /// Id of the FocusPreviousRow action.
        /// </summary>
        public const string FocusPreviousRowAction = "FocusPreviousRowAction";

        /// <summary>
        /// Id of the SelectRow action.
        /// </summary>
        public const string SelectRowAction = "SelectRowAction";

        /// <summary>
        /// Id of the SelectPreviousRow action.
        /// </summary>
        public const string SelectPreviousRowAction = "SelectPreviousRowAction";

        /// <summary>
        /// Id of the SelectNextRow action.
        /// </summary>
        public const string SelectNextRowAction = "SelectNextRowAction";

        /// <summary>
        /// Id of the ActivateRow action.
        /// </summary>
        public const string ActivateRowAction = "ActivateRowAction";

        /// <summary>
        /// Id of the ActivateRowAction.Separator which is used to position keyboard-based actions.
        /// </summary>
        public const string ActivateRowActionSeparator = "ActivateRowAction.Separator";

        /// <summary>
        /// Select all segments
        /// </summary>
        public const string SelectAllSegmentsAction = "SelectAllSegmentsAction";

        /// <summary>
        /// Launch the tag formatting window
        /// </summary>
        public const string LaunchTagFormattingWindowAction = "Intellisense.LaunchTagFormattingWindow";

        /// <summary>
        /// Quick insert for closing tags opens the Tag Formatting window for inserting the closing tag
        /// </summary>
        public const string QuickInsertForClosingTagsAction = "Intellisense.QuickInsertForClosingTags";

        /// <summary>
        /// The id of the launch term recognition window command.
        /// </summary>
        public const string LaunchTermRecognitionWindowAction = "Intellisense.LaunchTermRecognitionWindow";

        /// <summary>
        /// The id of the launch term recognition separator.
        /// </summary>
        public const string LaunchTermRecognitionWindowSeparator = "LaunchTermRecognition.Separator";

        /// <summary>
        /// The id of the Confirmation Level menu.
        /// </summary>
        public const string EditMenu_ConfirmationLevelMenu = "EditMenu_ConfirmationLevelMenu";

        /// <summary>
        /// Id of the Segment Navigation menu.
        /// </summary>
        public const string EditMenu_SegmentNavigationMenu = "EditMenu_SegmentNavigationMenu";

        /// <summary>
        /// The id of the set selection segment confirmation level action.
        /// </summary>
        public const string SetSelectionSegmentConfirmationLevelAction = "SetSelectionSegmentConfirmationLevelAction";

        /// <summary>
        /// Id of the confirm actions separator in the edit menu.
        /// </summary>
        public const string EditMenu_ConfirmActionsSeparator = "EditorView.EditMenu.ConfirmActions.Separator";

        /// <summary>
        /// Id of the move actions separator in the edit menu.
        /// </summary>
        public const string EditMenu_MoveActionsSeparator = "EditorView.EditMenu.MoveActions.Separator";

        /// <summary>
        /// Id of the comment actions ribbon group.
        /// This is used to insert comments and messages related actions into the ribbon.
        /// </summary>
        public const string EditMenu_CommentActionSeparator = "EditorView.EditMenu.CommentActions.Separator";

        /// <summary>
        /// Id of the lock actions ribbon group.
        /// This is used to insert lock content related actions into the ribbon.
        /// </summary>
        public const string EditMenu_LockActionsSeparator = "EditorView.EditMenu.LockActions.Separator";

        /// <summary>
        /// Id of the merge and split actions ribbon group.
        /// This is used to insert merge and split segments actions into the ribbon.
        /// </summary>
        public const string EditMenu_MergeSplitActionsSeparator = "EditorView.EditMenu.MergeSplitActions.Separator";

        /// <summary>
        /// Id of the view actions ribbon group.
        /// This is used to insert segment view actions into the ribbon.
        /// </summary>
        public const string EditMenu_ViewActionsSeparator = "EditorView.EditMenu.ViewActions.Separator";

        /// <summary>
        /// The id of the editor menu Draft confirmation level menu item.
        /// </summary>
        public const string EditMenu_ConfirmationLevel_Draft = "EditMenu_ConfirmationLevel_Draft";

        /// <summary>
        /// The id of the editor menu Unspecified confirmation level menu item.
        /// </summary>
        public const string EditMenu_ConfirmationLevel_Unspecified = "EditMenu_ConfirmationLevel_Unspecified";

        /// <summary>
        /// The id of the editor menu Translated confirmation level menu item.
        /// </summary>
        public const string EditMenu_ConfirmationLevel_Translated = "EditMenu_ConfirmationLevel_Translated";

        /// <summary>
        /// The id of the editor menu RejectedTranslation confirmation level menu item.
        /// </summary>
        public const string EditMenu_ConfirmationLevel_RejectedTranslation = "EditMenu_ConfirmationLevel_RejectedTranslation";

        /// <summary>
        /// The id of the editor menu ApprovedTranslation confirmation level menu item.
        /// </summary>
        public const string EditMenu_ConfirmationLevel_ApprovedTranslation = "EditMenu_ConfirmationLevel_ApprovedTranslation";

        /// <summary>
        /// The id of the editor menu RejectedSignOff confirmation level menu item.
        /// </summary>
        public const string EditMenu_ConfirmationLevel_RejectedSignOff = "EditMenu_ConfirmationLevel_RejectedSignOff";

        /// <summary>
        /// The id of the editor menu ApprovedSignOff confirmation level menu item.
        /// </summary>
        public const string EditMenu_ConfirmationLevel_ApprovedSignOff = "EditMenu_ConfirmationLevel_ApprovedSignOff";

        /// <summary>
        /// The id for the lock content line item in the Edit menu
        /// </summary>
        public const string EditMenu_LockContent = "EditorMenu_LockContentAction";

        /// <summary>
        /// The id of the add autotext action.
        /// </summary>
        public const string AddAutoTextAction = "AddAutoTextAction";

        /// <summary>
        /// Id of the Format Menu.
        /// </summary>
        public const string FormatMenu = "TranslatableDocumentEditor.FormatMenu";

        /// <summary>
        /// Id of the Tag Display Mode submenu.
        /// </summary>
        public const string TagDisplayModeSubMenu = "TranslatableDocumentEditor.FormatMenu.TagDisplayModeSubMenu";

        /// <summary>
        /// Id of the separator between edit ribbon commands and Realise Ghost Tag command line.
        /// </summary>
        public const string FormatMenu_RealiseGhostTagCommandBarSeparator = "TranslatableDocumentEditor.FormatMenu.RealiseGhostTagCommandBarSeparator";

        /// <summary>
        /// Id of the separator between edit ribbon commands and Clear Tag Formatting command line.
        /// </summary>
        public const string FormatMenu_ClearTagFormattingCommandBarSeparator = "TranslatableDocumentEditor.FormatMenu.ClearTagFormattingCommandBarSeparator";

        /// <summary>
        /// Id of the separator between edit ribbon commands and Change Case command line.
        /// </summary>
        public const string FormatMenu_ChangeCaseCommandBarSeparator = "TranslatableDocumentEditor.FormatMenu.ChangeCaseCommandBarSeparator";

        /// <summary>
        /// Id of the enable/disable tag protection action.
        /// </summary>
        public const string EnableTagProtectionAction = "TranslatableDocumentEditor.EnableTagProtectionAction";
        #endregion

        #region Verification

        /// <summary>
        /// Id of the quality assurance spell check action.
        /// </summary>
        public const string SpellCheckDocumentAction = "SpellCheckDocumentAction";

        /// <summary>
        /// Id of the quality assurance verify active document action.
        /// </summary>
        public const string VerifyActiveDocumentAction = "VerifyActiveDocumentAction";

        /// <summary>
        /// Id of the Quality Assurance menu separator.
        /// </summary>
        public const string ToolsMenu_Verification_Separator = "ToolsMenu_Verification_Separator";

        #endregion

        #region View Ribbon

        /// <summary>
        /// Id of the ViewRibbon.ActionsRibbonGroup ribbon group.
        /// Used to insert actions into the View Ribbon tab.
        /// </summary>
        public const string ViewRibbon_ActionsRibbonGroup = "ViewRibbon.ActionsRibbonGroup";

        /// <summary>
        /// Id of the Autoscroll action.
        /// </summary>
        public const string AutoScrollSourceAction = "AutoScrollSourceAction";

        /// <summary>
        /// Id of the ScrollSourceToTargetSelection action.
        /// </summary>
        public const string ScrollSourceToTargetSelectionAction = "ScrollSourceToTargetSelectionAction";

        /// <summary>
        /// Id of the Views menu separator for side by side editing view menu commands.  
        /// </summary>
        public const string ViewMenu_SideBySideEditingViewActions_Separator = "ViewMenu_SideBySideEditingViewActions_Separator";

        #endregion

        #region StandardToolbar

        /// <summary>
        /// Id of the clipboard actions separator.
        /// </summary>
        public const string StandardToolBar_ClipboardActions_Separator = "StandardToolBar_ClipboardActions_Separator";

        /// <summary>
        /// Id of the command bar separator in the Standard Tool bar
        /// </summary>
        public const string StandardToolBar_ConcordanceSearchActionSeparator = "StandardToolBar_ConcordanceSearchAction_Separator";

        /// <summary>
        /// Id of the command bar separator in the Standard Tool bar
        /// </summary>
        public const string StandardToolBar_MultiTermActionsSeparator = "StandardToolBar_MultiTermActionsSeparator";

        /// <summary>
        /// Id of the command bar separator in the Standard Tool bar
        /// </summary>
        public const string StandardToolBar_AdvancedActionsSeparator = "StandardToolBar_AdvancedActionsSeparator";

        #endregion

        #region Context Menu

        /// <summary>
        /// Id of the Confirmation Level menu - context menu
        /// </summary>
        public const string ContextMenu_ConfirmationLevelMenu = "ContextMenu_ConfirmationLevelMenu";

        #endregion

        #region Selected Row Context Menu

        /// <summary>
        /// Id of the Confirmation Level menu - popup menu
        /// </summary>
        public const string SelectedRowContextMenu_ConfirmationLevelMenu = "SelectedRowContextMenu_ConfirmationLevelMenu";
        #endregion

        /// <summary>
        /// Id of the DisplayToolbar. Used for adding tag display filters and points to the Editor display toolbar.
        /// </summary>
        public const string DisplayToolBar = "EditorView.DisplayToolBar";

        /// <summary>
        /// The id of the minimal tag display mode action.
        /// </summary>
        public const string MinimalTagDisplayModeAction = "EditorView.MinimalTagDisplayAction";

        /// <summary>
        /// The id of the normal tag display mode action.
        /// </summary>
        public const string NormalTagDisplayModeAction = "EditorView.NormalTagDisplayAction";

        /// <summary>
        /// The id of the full tag display mode action.
        /// </summary>
        public const string FullTagDisplayModeAction = "EditorView.FullTagDisplayAction";

        /// <summary>
        /// The id of the Id tag display mode action.
        /// </summary>
        public const string IdTagDisplayModeAction = "EditorView.IdTagDisplayAction";

        /// <summary>
        /// Id of the change tag display drop down action.  
        /// </summary>
        public const string ChangeTagDisplayModeAction = "EditorView.ChangetagDisplayModeAction";

        /// <summary>
        /// The id of the whitespace character action.
        /// </summary>
        public const string ShowWhitespaceCharactersAction = "ShowWhitespaceCharactersAction";

        /// <summary>
        /// The id of the preview window action.
        /// </summary>
        public const string ShowPreviewWindowAction = "ShowPreviewWindowAction";

        /// <summary>
        /// The id of the formatting tag display mode action.
        /// </summary>
        public const string ToggleFormattingTagDisplayAction = "ToggleFormattingTagDisplayAction";

        /// <summary>
        /// The id of the hide file tags action.
        /// </summary>
        public const string ToggleHideFileTagsAction = "ToggleHideFileTagsAction";

        /// <summary>
        /// Id of the Options ribbon group.
        /// </summary>
        public const string ViewRibbon_OptionsRibbonGroup = "ViewRibbon.OptionsRibbonGroup";

        /// <summary>
        /// Id of the Font Adaptation ribbon group.
        /// </summary>
        public const string ViewRibbon_FontAdaptationRibbonGroup = "ViewRibbon.FontAdaptationRibbonGroup";

        #region Quick Tags

        /// <summary>
        /// Id of the QuickTags toolbar.
        /// </summary>
        public const string QuickTagsToolBar = "EditorView.QuickTagsToolBar";

        /// <summary>
        /// Id of the QuickTagsToolBar.StyleActions.Separator.
        /// </summary>
        public const string QuickTagsToolBar_StyleActions_Separator = "QuickTagsToolBar_StyleActions_Separator";

        /// <summary>
        /// Id of the QuickTagsToolBar.PositionActions.Separator.
        /// </summary>
        public const string QuickTagsToolBar_PositionActions_Separator = "QuickTagsToolBar_PositionActions_Separator";

        /// <summary>
        /// Id of the QuickTagsToolBar.SmallCapsActions.Separator.
        /// </summary>
        public const string QuickTagsToolBar_SmallCapsActions_Separator = "QuickTagsToolBar_SmallCapsActions_Separator";

        /// <summary>
        /// Id of the QuickTagsToolBar.OrientationActions.Separator.
        /// </summary>
        public const string QuickTagsToolBar_OrientationActions_Separator = "QuickTagsToolBar_OrientationActions_Separator";

        /// <summary>
        /// Id of the QuickTagsToolBar.SpaceActions.Separator.
        /// </summary>
        public const string QuickTagsToolBar_SpaceActions_Separator = "QuickTagsToolBar_SpaceActions_Separator";

        /// <summary>
        /// Id of the QuickTagsToolBar.EuroActions.Separator.
        /// </summary>
        public const string QuickTagsToolBar_EuroActions_Separator = "QuickTagsToolBar_EuroActions_Separator";

        /// <summary>
        /// Id of the QuickTagsToolBar.CopyrightActions.Separator.
        /// </summary>
        public const string QuickTagsToolBar_CopyrightActions_Separator = "QuickTagsToolBar_CopyrightActions_Separator";

        /// <summary>
        /// Id of the QuickTagsToolBar.CustomActions.Separator.
        /// </summary>
        public const string QuickTagsToolBar_CustomActions_Separator = "QuickTagsToolBar_CustomActions_Separator";

        /// <summary>
        /// Id of the QuickTagList button.
        /// </summary>
        public const string QuickTagListButton = "QuickTagListButton";

        /// <summary>
        /// Id of the QuickTag Bold action.
        /// </summary>
        public const string QuickTagBoldAction = "Bold";

        /// <summary>
        /// Id of the QuickTag Strikethrough action.
        /// </summary>
        public const string QuickTagStrikethroughAction = "Strikethrough";

        /// <summary>
        /// Id of the QuickTag Copyright action.
        /// </summary>
        public const string QuickTagCopyrightAction = "Copyright";

        /// <summary>
        /// Id of the QuickTag EmDash action.
        /// </summary>
        public const string QuickTagEmDashAction = "EmDash";

        /// <summary>
        /// Id of the QuickTag EnDash action.
        /// </summary>
        public const string QuickTagEnDashAction = "EnDash";

        /// <summary>
        /// Id of the QuickTag Euro action.
        /// </summary>
        public const string QuickTagEuroAction = "Euro";

        /// <summary>
        /// Id of the QuickTag Italic action.
        /// </summary>
        public const string QuickTagItalicAction = "Italic";

        /// <summary>
        /// Id of the QuickTag LeftToRight action.
        /// </summary>
        public const string QuickTagLeftToRightAction = "LeftToRight";

        /// <summary>
        /// Id of the QuickTag NonBreakingHyphen action.
        /// </summary>
        public const string QuickTagNonBreakingHyphenAction = "NonBreakingHyphen";

        /// <summary>
        /// Id of the QuickTag NonBreakingSpace action.
        /// </summary>
        public const string QuickTagNonBreakingSpaceAction = "NonBreakingSpace";

        /// <summary>
        /// Id of the QuickTag OptionalHyphen action.
        /// </summary>
        public const string QuickTagOptionalHyphenAction = "OptionalHyphen";

        /// <summary>
        /// Id of the QuickTag RightToLeft action.
        /// </summary>
        public const string QuickTagRightToLeftAction = "RightToLeft";

        /// <summary>
        /// Id of the QuickTag SmallCaps action.
        /// </summary>
        public const string QuickTagSmallCapsAction = "SmallCaps";

        /// <summary>
        /// Id of the QuickTag Subscript action.
        /// </summary>
        public const string QuickTagSubscriptAction = "Subscript";

        /// <summary>
        /// Id of the QuickTag Superscript action.
        /// </summary>
        public const string QuickTagSuperscriptAction = "Superscript";

        /// <summary>
        /// Id of the QuickTag Underline action.
        /// </summary>
        public const string QuickTagUnderlineAction = "Underline";

        /// <summary>
        /// Id of the QuickTag SoftBreak action.
        /// </summary>
        public const string QuickTagSoftBreakAction = "SoftBreak";

        /// <summary>
        /// Id of the QuickTag Registered action.
        /// </summary>
        public const string QuickTagRegisteredAction = "Registered";

        /// <summary>
        /// Id of the QuickTag Trademark action.
        /// </summary>
        public const string QuickTagTrademarkAction = "Trademark";

        /// <summary>
        /// Id of the QuickTag Custom0 action.
        /// </summary>
        public const string QuickTagCustom0Action = "Custom0";

        /// <summary>
        /// Id of the QuickTag Custom1 action.
        /// </summary>
        public const string QuickTagCustom1Action = "Custom1";

        /// <summary>
        /// Id of the QuickTag Custom2 action.
        /// </summary>
        public const string QuickTagCustom2Action = "Custom2";

        /// <summary>
        /// Id of the QuickTag Custom3 action.
        /// </summary>
        public const string QuickTagCustom3Action = "Custom3";

        /// <summary>
        /// Id of the QuickTag Custom4 action.
        /// </summary>
        public const string QuickTagCustom4Action = "Custom4";

        /// <summary>
        /// Id of the QuickTag Custom5 action.
        /// </summary>
        public const string QuickTagCustom5Action = "Custom5";

        /// <summary>
        /// Id of the QuickTag Custom6 action.
        /// </summary>
        public const string QuickTagCustom6Action = "Custom6";

        /// <summary>
        /// Id of the QuickTag Custom7 action.
        /// </summary>
        public const string QuickTagCustom7Action = "Custom7";

        /// <summary>
        /// Id of the QuickTag Custom8 action.
        /// </summary>
        public const string QuickTagCustom8Action = "Custom8";

        /// <summary>
        /// Id of the QuickTag Custom9 action.
        /// </summary>
        public const string QuickTagCustom9Action = "Custom9";

        /// <summary>
        /// Id of the QuickTag LeftToRightMark action.
        /// </summary>
        public const string QuickTagLeftToRightMarkAction = "LeftToRightMark";

        /// <summary>
        /// Id of the QuickTag RightToLeftMark action.
        /// </summary>
        public const string QuickTagRightToLeftMarkAction = "RightToLeftMark";

        #endregion

        #endregion

        #region Bookmarks

        /// <summary>
        /// Id of the Bookmarks view part. Unlike most view parts here, it has no "EditorView."
        /// prefix. It also lacks the "Plugin." prefix that the bookmark ribbon groups and actions
        /// below use. The plain string is the id a caller must match.
        /// </summary>
        public const string BookmarksViewPart = "BookmarksViewPart";

        
        /// <summary>
        /// Id of the Editor Bookmarks Ribbon group.
        /// </summary>
        public const string BookmarkRibbonGroup_Editor = "Plugin.BookmarksEditorRibbonGroup";

        /// <summary>
        /// Id of the Projects Bookmarks Ribbon group.
        /// </summary>
        public const string BookmarkRibbonGroup_Projects = "Plugin.BookmarksProjectsRibbonGroup";

       
        /// <summary>
        /// Id of the File View Bookmarks Ribbon group.
        /// </summary>
        public const string BookmarkRibbonGroup_Files = "Plugin.BookmarksFilesRibbonGroup";
        
        /// <summary>
        /// Id of the Editor AddBookmark action.
        /// </summary>
        public const string Bookmarks_AddBookmarkAction = "Plugin.Bookmarks.AddBookmarkAction";
        
        /// <summary>
        /// Id of the Editor GotoLastSegmentAnywhere action.
        /// </summary>
        public const string Bookmarks_GotoLastSegmentAnywhereAction = "Plugin.Bookmarks.GotoLastSegmentAnywhereAction";
        
        /// <summary>
        /// Id of the Editor GotoLastSegmentInCurrentProject action.
        /// </summary>
        public const string Bookmarks_GotoLastSegmentInCurrentProjectAction = "Plugin.Bookmarks.GotoLastSegmentInCurrentProjectAction";
        
        /// <summary>
        /// Id of the Editor ConfigureBookmarks action.
        /// </summary>
        public const string Bookmarks_ConfigureBookmarksAction = "Plugin.Bookmarks.ConfigureBookmarksAction";

        /// <summary>
        /// Id of the Editor ViewBookmarks action.
        /// </summary>
        public const string Bookmarks_ViewBookmarksAction = "Plugin.Bookmarks.ViewBookmarksAction";
        
		#endregion

        #region AnyTM

        /// <summary>
        /// Id of the AnyTM Ribbon group.
        /// </summary>
        public const string AnyTMRibbonGroup = "Plugin.AnyTMEditorRibbonGroup";

        /// <summary>
        /// Id of the AnyTM Mixed source language editing field.
        /// </summary>
        public const string AnyTMMixedSourceLanguageEditor = "Plugin.AnyTM.MixedSourceLanguageEditing";

        /// <summary>
        /// Id of the AnyTM mixed source language view part.
        /// </summary>
        public const string AnyTMMixedSourceView = "MixedSourceViewPart";

        #endregion AnyTM

        #region Folding

        /// <summary>
        /// Id of the Folding search and filter Toolbar (folding toolbar). Contains the filters dropdown.
        /// </summary>
        public const string FoldingToolbar = "EditorView.FoldingToolBar";

        /// <summary>
        /// Id of the filters dropdown in the folding toolbar.
        /// </summary>
        public const string Folding_FiltersDropDown = "FoldingToolBar_FiltersDropDown";
       
        /// <summary>
        /// Id of the refresh filter action in the folding toolbar.
        /// </summary>
        public const string FoldingToolbar_RefreshFiltersAction = "FoldingToolBar_RefreshFiltersAction";
      
        /// <summary>
        /// Id of the separator in the fold filters toolbar.
        /// </summary>
        public const string FoldingToolbar_FiltersSeparator = "FoldingToolBar_FiltersSeparator";
       
        /// <summary>
        /// Id of the regular expression control in the folding toolbar.
        /// </summary>
        public const string FoldingToolbar_RegexControl = "FoldingToolBar_RegexControl";
       
        /// <summary>
        /// Id of the folding regex source filter action in the folding toolbar.
        /// </summary>
        public const string Folding_SourceRegexFilterAction = "FoldingToolBar_SourceRegexFilterAction";
       
        /// <summary>
        /// Id of the folding regex target filter action in the folding toolbar.
        /// </summary>
        public const string Folding_TargetRegexFilterAction = "FoldingToolBar_TargetRegexFilterAction";
       
        /// <summary>
        /// Id of the separator in the folding search toolbar.
        /// </summary>
        public const string FoldingToolbar_RegexSeparator = "FoldingToolBar_RegexSeparator";
       
        /// <summary>
        /// Id of the folding clear fold filter action.
        /// </summary>
        public const string FoldingToolbar_ClearFiltersAction = "FoldingToolBar_ClearFiltersAction";
       
        /// <summary>
        /// Id of the menu that activates folding in the folding toolbar.
        /// </summary>
        public const string Folding_ActivateFoldingMenu = "FoldingToolBar_ActivateFoldingMenu";

        /// <summary>
        /// Label for the folding search toolbar.
        /// </summary>
        public const string FoldingToolbar_FoldingSearchLabel = "FoldingToolBar_FoldingSearchLabel";

        /// <summary>
        /// Name of the fold that has been selected in the fold dropdown.
        /// </summary>
        public const string FoldingToolbar_FoldingNameLabel = "FoldingToolBar_FoldingNameLabel";

        #endregion

        #region Track Changes

        /// <summary>
        /// Id of the Track Changes toolbar.
        /// </summary>
        public const string TrackChangesToolBar = "EditorView.TrackChangesToolBar";

        /// <summary>
        /// Id of the Track Changes Ribbon Group.
        /// </summary>
        public const string ReviewAction_TrackChanges = "ReviewAction_TrackChanges";

        /// <summary>
        /// Id for the command bar control menu button in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_Toggle = "ReviewAction_TrackChanges_Toggle";

        /// <summary>
        /// Id for the command bar control menu drop-down in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_EditorModeMenu = "ReviewAction_TrackChanges_EditorModeMenu";

        /// <summary>
        /// Id for the command bar control menu drop-down in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_ShowMarkup = "ReviewAction_TrackChanges_ShowMarkup";

        /// <summary>
        /// Id for the command bar control menu drop-down in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_NoMarkUp = "ReviewAction_TrackChanges_NoMarkup";

        /// <summary>
        /// Id for the command bar control menu drop-down in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_ShowOriginal = "ReviewAction_TrackChanges_ShowOriginal";

        /// <summary>
        /// Ribbon group Id for Quality assesment action
        /// </summary>
        public const string TQAAction = "TQAAction_Sub";

        /// <summary>
        /// Id of the menu item for quality assesment
        /// </summary>
        public const string TQA_Menu = "TQAMenu";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_AcceptAndMoveToNext = "ReviewAction_TrackChanges_AcceptAndMoveToNext";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_AcceptSelected = "ReviewAction_TrackChanges_AcceptSelected";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_AcceptAllChanges = "ReviewAction_TrackChanges_AcceptAllChanges";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_RejectAndMoveToNext = "ReviewAction_TrackChanges_RejectAndMoveToNext";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_RejectSelected = "ReviewAction_TrackChanges_RejectSelected";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_RejectAllChanges = "ReviewAction_TrackChanges_RejectAllChanges";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_MoveToNextChange = "ReviewAction_TrackChanges_MoveToNextChange";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TrackChanges_MoveToPreviousChange = "ReviewAction_TrackChanges_MoveToPreviousChange";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TQA_Add = "ReviewAction_TQA_Add";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TQA_Edit = "ReviewAction_TQA_Edit";

        /// <summary>
        /// Id for the command bar control menu item in the review view part toolbar and menus.
        /// </summary>
        public const string ReviewAction_TQA_Delete = "ReviewAction_TQA_Delete";

        /// <summary>
        /// The id of the track changes menu.
        /// </summary>
        public const string TrackChangesMenu = "TranslatableDocumentEditor.TrackChangesMenu";

        /// <summary>
        /// The id of the track changes menu enable track changes action.
        /// </summary>
        public const string TrackChangesMenu_EnableTrackChanges = "TranslatableDocumentEditor.TrackChangesMenu_EnableTrackChanges";

        /// <summary>
        /// Id of the chages menu separator 1.
        /// </summary>
        public const string TrackChangesMenu_Separator1 = "TrackChangesMenu_Separator1";

        /// <summary>
        /// Id of the chages menu separator 2.
        /// </summary>
        public const string TrackChangesMenu_Separator2 = "TrackChangesMenu_Separator2"; 

        /// <summary>
        /// Id of the chages menu separator 3.
        /// </summary> 
        public const string TrackChangesMenu_Separator3 = "TrackChangesMenu_Separator3";


        /// <summary>
        /// Id of the track changes tool bar separator 1.
        /// </summary>
        public const string TrackChangesToolBar_Separator1 = "TrackChangesToolBar_Separator1";

        /// <summary>
        /// Id of the track changes tool bar separator 2.
        /// </summary>
        public const string TrackChangesToolBar_Separator2 = "TrackChangesToolBar_Separator2";

        /// <summary>
        /// Id of accept changes menu
        /// </summary>
        public const string TrackChanges_AcceptChangeMenu = "TrackChanges_AcceptChangeMenu";


        /// <summary>
        /// Id of reject changes menu
        /// </summary>
        public const string TrackChanges_RejectChangeMenu = "TrackChanges_RejectChangeMenu";
        #endregion

        #region FoldingFilter

        /// <summary>
        /// The name of the all segments folding filter category.
        /// </summary>
        public const string FoldingFilterHeaderAllSegments = "FoldingFilterHeaderAllSegments";

        /// <summary>
        /// The name of the segment type folding filter category.
        /// </summary>
        public const string FoldingFilterHeaderSegmentTypes = "FoldingFilterHeaderSegmentTypes";

        /// <summary>
        /// The name of the segment review status folding filter category.
        /// </summary>
        public const string FoldingFilterHeaderSegmentReviewStatuses = "FoldingFilterHeaderSegmentReviewStatuses";

        /// <summary>
        /// The name of the comments and messages folding filter category.
        /// </summary>
        public const string FoldingFilterHeaderCommentsAndMessages = "FoldingFilterHeaderCommentsAndMessages";

        /// <summary>
        /// The name of the segment locking folding filter category.
        /// </summary>
        public const string FoldingFilterHeaderSegmentLocking = "FoldingFilterHeaderSegmentLocking";

        /// <summary>
        /// The name of the segments/content folding filter category.
        /// </summary>
        public const string FoldingFilterHeaderSegmentContent = "FoldingFilterHeaderSegmentContent";

        /// <summary>
        /// The name of the review folding filter category.
        /// </summary>
        public const string FoldingFilterHeaderReview = "FoldingFilterHeaderReview";

        /// <summary>
        /// The name of the repetitions folding filter category.
        /// </summary>
        public const string FoldingFilterHeaderRepetitions = "FoldingFilterHeaderRepetitions";

        /// <summary>
        /// The name of the comments filter.
        /// </summary>
        public const string FoldingFilter_Comments = "FoldingFilter_Comments";

        /// <summary>
        /// The name of the fuzzy filter.
        /// </summary>
        public const string FoldingFilter_Fuzzy = "FoldingFilter_Fuzzy";

        /// <summary>
        /// The name of the 100% match filter.
        /// </summary>
        public const string FoldingFilter_100PercentMatch = "FoldingFilter_100PercentMatch";

        /// <summary>
        /// The name of the unconfirmed filter.
        /// </summary>
        public const string FoldingFilter_Unconfirmed = "FoldingFilter_Unconfirmed";

        /// <summary>
        /// The name of the all rows filter.
        /// </summary>
        public const string FoldingFilter_AllRows = "FoldingFilter_AllRows";

        /// <summary>
        /// The name of the all segments filter.
        /// </summary>
        public const string FoldingFilter_AllSegments = "FoldingFilter_AllSegments";

        /// <summary>
        /// The name of the new translations filter.
        /// </summary>
        public const string FoldingFilter_NewTranslations = "FoldingFilter_NewTranslations";

        /// <summary>
        /// The name of the locked segments filter.
        /// </summary>
        public const string FoldingFilter_LockedSegments = "FoldingFilter_LockedSegments";

        /// <summary>
        /// The name of the unlocked segments filter.
        /// </summary>
        public const string FoldingFilter_UnlockedSegments = "FoldingFilter_UnlockedSegments";

        /// <summary>
        /// The name of the draft segments filter.
        /// </summary>
        public const string FoldingFilter_DraftSegments = "FoldingFilter_DraftSegments";

        /// <summary>
        /// The name of the approved translation segments filter.
        /// </summary>
        public const string FoldingFilter_ApprovedTranslationSegments = "FoldingFilter_ApprovedTranslationSegments";

        /// <summary>
        /// The name of the rejected segments filter.
        /// </summary>
        public const string FoldingFilter_RejectedTranslationSegments = "FoldingFilter_RejectedTranslationSegments";

        /// <summary>
        /// The name of the approved sign off segments filter.
        /// </summary>
        public const string FoldingFilter_ApprovedSignOffSegments = "FoldingFilter_ApprovedSignOffSegments";

        /// <summary>
        /// The name of the rejected signoff segments filter.
        /// </summary>
        public const string FoldingFilter_RejectedSignOffSegments = "FoldingFilter_RejectedSignOffSegments";

        /// <summary>
        /// The name of the not translated segments filter.
        /// </summary>
        public const string FoldingFilter_NotTranslatedSegments = "FoldingFilter_NotTranslatedSegments";

        /// <summary>
        /// The name of the context and perfect match filter.
        /// </summary>
        public const string FoldingFilter_ContextAndPerfectMatch = "FoldingFilter_ContextAndPerfectMatch";

        /// <summary>
        /// The name of the segments with messages filter.
        /// </summary>
        public const string FoldingFilter_SegmentsWithMessages = "FoldingFilter_SegmentsWithMessages";

        /// <summary>
        /// The name of the number-only segments filter.
        /// </summary>
        public const string FoldingFilter_NumberOnlySegments = "FoldingFilter_NumberOnlySegments";

        /// <summary>
        /// The name of the number-only segments (hidden) filter.
        /// </summary>
        public const string FoldingFilter_NumberOnlySegmentsHidden = "FoldingFilter_NumberOnlySegmentsHidden";

        /// <summary>
        /// The name of the track changes filter.
        /// </summary>
        public const string FoldingFilter_TrackChanges = "FoldingFilter_TrackChanges";

        /// <summary>
        /// The name of the TQA filter.
        /// </summary>
        public const string FoldingFilter_TQA = "FoldingFilter_TQA";

        /// <summary>
        /// The name of the translated segments filter.
        /// </summary>
        public const string FoldingFilter_TranslatedSegments = "FoldingFilter_TranslatedSegments";

        /// <summary>
        /// The name of the automatically translated segments filter.
        /// </summary>
        public const string FoldingFilter_AutomaticallyTranslatedSegments = "FoldingFilter_AutomaticallyTranslatedSegments";

        /// <summary>
        /// The name of the repetition filter.
        /// </summary>
        public const string FoldingFilter_RepetitionsAll = "FoldingFilter_RepetitionsAll";

        /// <summary>
        /// The name of the repetition first occurrences filter.
        /// </summary>
        public const string FoldingFilter_RepetitionsFirstOccurrences = "FoldingFilter_RepetitionsFirstOccurrences";

        /// <summary>
        /// The name of the repetition excluding first occurrences filter.
        /// </summary>
        public const string FoldingFilter_RepetitionsExcludingFirstOccurrences = "FoldingFilter_RepetitionsExcludingFirstOccurrences";

        #endregion

        #region PreviewToolbar / Editor View Toolbar

        /// <summary>
        /// Name of the command bar action displayed on the editor view toolbar for External Preview
        /// </summary>
        public const string StandardToolBar_ExternalPreviewDefaultAction = "StandardToolBar_ExternalPreviewDefaultAction";

        /// <summary>
        /// Name of the command bar action displayed on the editor view toolbar for Internal Preview
        /// </summary>
        public const string StandardToolBar_InternalPreviewDefaultAction = "StandardToolBar_InternalPreviewDefaultAction";

        /// <summary>
        /// Id of the menu item in the preview toolbar which displays the current preview type label and allows the user to 
        /// select the preview type for the document.
        /// </summary>
        public const string PreviewToolBar_PreviewTypesDropDown = "PreviewToolBar_PreviewTypesDropDown";

        /// <summary>
        /// Id of the preview toolbar menu item displaying the currently selected internal preview type.
        /// </summary>
        public const string PreviewToolBar_InternalPreviewTypeLabel = "PreviewToolBar_InternalPreviewTypeLabel";

        /// <summary>
        /// Id of the internal preview button in the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_InternalPreviewRefreshAction = "PreviewToolBar_InternalPreviewRefreshAction";

        /// <summary>
        /// Id of the internal source button in the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_InternalPreviewSourceAction = "PreviewToolBar_InternalPreviewSourceAction";

        /// <summary>
        /// Id of the internal target button in the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_InternalPreviewTargetAction = "PreviewToolBar_InternalPreviewTargetAction";

        /// <summary>
        /// Id of the internal side by side button in the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_InternalPreviewSideBySideAction = "PreviewToolBar_InternalPreviewSideBySideAction";

        /// <summary>
        /// Id of the external preview type label in the toolbar. This is the label that displays the selected external preview type.
        /// </summary>
        public const string PreviewToolBar_ExternalPreviewTypeLabel = "PreviewToolBar_ExternalPreviewTypeLabel";

        /// <summary>
        /// Id of the preview type dropdown button for the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_ExternalViewActionMenu = "PreviewToolBar_ExternalViewActionMenu";

        /// <summary>
        /// Id of the external preview button in the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_ExternalPreviewRefreshAction = "PreviewToolBar_ExternalPreviewRefreshAction";

        /// <summary>
        /// Id of the external source button in the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_ExternalPreviewSourceAction = "PreviewToolBar_ExternalPreviewSourceAction";

        /// <summary>
        /// Id of the external target button in the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_ExternalPreviewTargetAction = "PreviewToolBar_ExternalPreviewTargetAction";

        /// <summary>
        /// Id of the external side by side button in the preview toolbar.
        /// </summary>
        public const string PreviewToolBar_ExternalPreviewSideBySideAction = "PreviewToolBar_ExternalPreviewSideBySideAction";

        #endregion

        #region Editor View Statusbar

        /// <summary>
        /// Id of the StatusBar.DocumentLanguages control (a language label and dropdown combo box) for SDLXLIFF editor only
        /// </summary>
        public const string StatusBar_DocumentLanguagesControl = "EditorView.DocumentLanguagesStatusBarControl";

        /// <summary>
        /// The id of the OVR status bar label.
        /// </summary>
        public const string EditorView_OverwriteModeLabel = "EditorView_OverwriteModeLabel";

        #endregion

        #region Editor

        /// <summary>
        /// Id of the translatable document editor.
        /// </summary>
        public const string TranslationEditor = "translatabledocumenteditor";

        /// <summary>
        /// Id of the translatable document editor side by side editing view.
        /// </summary>
        public const string TranslationEditor_SideBySideEditingViewProvider = "TranslationEditor_SideBySideEditingViewProvider";

        /// <summary>
        /// Id of the no spelling suggestion command.
        /// </summary>
        public const string TranslationEditor_NoSpellingSuggestionsContextMenuAction = "TranslationEditor_NoSpellingSuggestionsContextMenuAction";

        /// <summary>
        /// Id root of the spelling suggestion command.
        /// </summary>
        public const string TranslationEditor_SpellingSuggestionsActionRoot = "TranslationEditor_SpellingSuggestionsContextMenuAction_";

        /// <summary>
        /// Id of the ignore all commands separator.
        /// </summary>
        public const string TranslationEditor_SpellingContextMenu_IgnoreAllAction_Separator = "TranslationEditor_SpellingContextMenu_IgnoreAllAction_Separator";

        /// <summary>
        /// Id of the add to dictionary command.
        /// </summary>
        public const string TranslationEditor_SpellingAddToDictionaryAction = "TranslationEditor_SpellingAddToDictionaryAction";

        /// <summary>
        /// Id of the ignore all command.
        /// </summary>
        public const string TranslationEditor_SpellingIgnoreAllAction = "TranslationEditor_SpellingIgnoreAllAction";

        /// <summary>
        /// Id of the cut commands separator.
        /// </summary>
        public const string TranslationEditor_SpellingContextMenu_CutAction_Separator = "TranslationEditor_SpellingContextMenu_CutAction_Separator";

        /// <summary>
        /// Id of the concordance search commands separator.
        /// </summary>
        public const string TranslationEditor_SpellingContextMenu_ConcordanceSearchAction_Separator = "TranslationEditor_SpellingContextMenu_ConcordanceSearchAction_Separator";

        #endregion

        #region Navigation Pane

        /// <summary>
        /// Id of the Navigation Pane Copy Action.
        /// </summary>
        public const string CopyFromNavigationPaneAction = "CopyFromNavigationPaneIdAction";
        #endregion

        #region TM Manager

        /// <summary>
        /// Id of the filter search view part.
        /// </summary>
        public const string TmmFilterSearchViewPart = "TranslationMemoryManagerView.FilterSearchViewPart";

        /// <summary>
        /// Id of the field values view part.
        /// </summary>
        public const string TmmFieldValuesViewPart = "TranslationMemoryManagerView.FieldValuesViewPart";
     
        /// <summary>
        /// Id of the NewTranslationMemory action.
        /// </summary>
        public const string NewTranslationMemoryAction = "NewTranslationMemoryAction";

        /// <summary>
        /// Id of the NewServerBasedTranslationMemory action.
        /// </summary>
        public const string NewServerBasedTranslationMemoryAction = "NewServerBasedTranslationMemoryAction";

        /// <summary>
        /// Id of the UpgradeTranslationMemoryFrom action (open dialog).
        /// </summary>
        public const string UpgradeTranslationMemoryFromAction = "UpgradeTranslationMemoryFromAction";

        /// <summary>
        /// Id of the UpgradeTranslationMemoryFrom action (file system browser).
        /// </summary>
        public const string UpgradeTranslationMemoryFromAction2 = "UpgradeTranslationMemoryFromAction2";

        /// <summary>
        /// Id of the NewTranslationMemoryFrom action (open dialog).
        /// </summary>
        public const string NewTranslationMemoryFromAction = "NewTranslationMemoryFromAction";

        /// <summary>
        /// Id of the NewTranslationMemoryFrom action (file system browser).
        /// </summary>
        public const string NewTranslationMemoryFromAction2 = "NewTranslationMemoryFromAction2";

        /// <summary>
        /// Id of the NewServerBasedTranslationMemoryFrom action (open dialog).
        /// </summary>
        public const string NewServerBasedTranslationMemoryFromAction = "NewServerBasedTranslationMemoryFromAction";

        /// <summary>
        /// Id of the NewServerBasedTranslationMemoryFrom action (server).
        /// </summary>
        public const string NewServerBasedTranslationMemoryFromAction2 = "NewServerBasedTranslationMemoryFromAction2";

        /// <summary>
        /// Id of the OpenServerBasedTranslationMemory action.
        /// </summary>
        public const string OpenServerBasedTranslationMemoryAction = "OpenServerBasedTranslationMemoryAction";

        /// <summary>
        /// Id of the NewFieldGroupTemplate action.
        /// </summary>
        public const string NewFieldGroupTemplateAction = "NewFieldGroupTemplateAction";

        /// <summary>
        /// Id of the NewLanguageResource action.
        /// </summary>
        public const string NewLanguageResourceAction = "NewLanguageResourceAction";

        /// <summary>
        /// Id of the OpenTranslationMemory action.
        /// </summary>
        public const string OpenTranslationMemoryAction = "OpenTranslationMemoryAction";

        /// <summary>
        /// Id of the open language resource action.
        /// </summary>
        public const string OpenLanguageResourceAction = "OpenLanguageResourceAction";

        /// <summary>
        /// Id of the translation memory menu.
        /// </summary>
        public const string TranslationMemoryManagerView_TranslationMemoryMenu = "TranslationMemoryManagerView_TranslationMemoryMenu";

        /// <summary>
        /// Id of the toolbar.
        /// </summary>
        public const string TranslationMemoryManagerView_TranslationMemoryToolBar = "TranslationMemoryManagerView_TranslationMemoryToolBar";

        /// <summary>
        /// Id of the explorer bar context menu.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu = "TranslationMemoryManagerView_Explorer_ContextMenu";

        /// <summary>
        /// Id of the Translation Memory Tasks Ribbon group on Home ribbon
        /// </summary>
        public const string TMTasksRibbonGroup = "TMTasksRibbonGroup";

        /// <summary>
        /// Id of the Translation Memory Tools Ribbon group on Advanced ribbon
        /// </summary>
        public const string TMToolsGroup = "TMToolsGroup";
        #region Migrate to cloud Ribbon group
        
        /// <summary>
        /// Id of the migrate TM to cloud Ribbon group
        /// </summary>
        public const string MigrateToCloudGroup = "MigrateToCloudGroup";
        #endregion
        /// <summary>
        /// Id of the Translation Memory Edit Navigation Ribbon group
        /// </summary>
        public const string TMNavigationRibbonGroup = "TMNavigationRibbonGroup";

        /// <summary>
        /// Id of the Translation Memory Edit Filters Ribbon group
        /// </summary>
        public const string TMFiltersRibbonGroup = "TMFiltersRibbonGroup";

        /// <summary>
        /// Id of the Translation Memory Edit Save Ribbon group
        /// </summary>
        public const string TMSaveRibbonGroup = "TMSaveRibbonGroup";

        /// <summary>
        /// Id of the Translation Memory Edit Commit Ribbon group
        /// </summary>
        public const string TMCommitActionMenu = "TMCommitRibbonGroup";

        /// <summary>
        /// Id of the Translation Memory Edit Clipboard Ribbon group
        /// </summary>
        public const string TMClipboardGroup = "TMClipboardRibbonGroup";

        /// <summary>
        /// Id of the Translation Memory Edit Editing Ribbon group
        /// </summary>
        public const string TMEditingGroup = "TMEditingRibbonGroup";

        /// <summary>
        /// Id of the Translation Memory Edit Find Ribbon group
        /// </summary>
        public const string TMFindActionMenu = "TMFindRibbonGroup";

        /// <summary>
        /// Id of the Translation Memory View Options Ribbon group
        /// </summary>
        public const string TMOptionsGroup = "TMOptionsGroup";

        /// <summary>
        /// Id of the Translation Memory pagination Ribbon group
        /// </summary>
        public const string TMPaginationGroup = "TMPaginationGroup";

        /// <summary>
        /// Id of the Translation Memory pagination page size control
        /// </summary>
        public const string TranslationMemoryManagerView_TransltionMemoryPagination_PageSize = "TranslationMemoryManagerView_TransltionMemoryPagination_PageSize";

        /// <summary>
        /// Id of the open menu separator.
        /// </summary>
        public const string TranslationMemoryManagerView_TranslationMemoryMenu_OpenSeparator = "TranslationMemoryManagerView_TranslationMemoryMenu_OpenSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Tm Manager toolbar.
        /// </summary>
        public const string TranslationMemoryManagerView_TranslationMemoryToolBar_OpenSeparator = "TranslationMemoryManagerView_TranslationMemoryToolBar_OpenSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Tm Manager tree view context menu.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_OpenSeparator = "TranslationMemoryManagerView_Explorer_ContextMenu_OpenSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Tm Manager tree view context menu.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_CreateFromSeparator = "TranslationMemoryManagerView_Explorer_ContextMenu_CreateFromSeparator";

        /// <summary>
        /// Id of the import export menu separator.
        /// </summary>
        public const string TranslationMemoryManagerView_TranslationMemoryMenu_ImportExportSeparator = "TranslationMemoryManagerView_TranslationMemoryMenu_ImportExportSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Tm Manager toolbar.
        /// </summary>
        public const string TranslationMemoryManagerView_TranslationMemoryToolBar_ImportExportSeparator = "TranslationMemoryManagerView_TranslationMemoryToolBar_ImportExportSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Tm Manager tree view context menu.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_ImportExportSeparator = "TranslationMemoryManagerView_Explorer_ContextMenu_ImportExportSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Tm Manager tree view context menu.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_AlignSeparator = "TranslationMemoryManagerView_Explorer_ContextMenu_AlignSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Tm Manager tree view context menu.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_BatchEditSeparator = "TranslationMemoryManagerView_Explorer_ContextMenu_BatchEditSeparator";

        /// <summary>
        /// Id of the OpenTranslationMemory context menu action.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_OpenTranslationMemoryContextMenuAction = "TranslationMemoryManagerView_Explorer_ContextMenu_OpenTranslationMemoryContextMenuAction";

        /// <summary>
        /// Id of the NewTranslationMemory context menu action.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_NewTranslationMemoryContextMenuAction = "TranslationMemoryManagerView_Explorer_ContextMenu_NewTranslationMemoryContextMenuAction";

        /// <summary>
        /// Id of the NewLanguageResourceGroup context menu action.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_NewLanguageResourceGroupContextMenuAction = "TranslationMemoryManagerView_Explorer_ContextMenu_NewLanguageResourceGroupContextMenuAction";

        /// <summary>
        /// Id of the OpenLanguageResourceGroup context menu action.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_OpenLanguageResourceGroupContextMenuAction = "TranslationMemoryManagerView_Explorer_ContextMenu_OpenLanguageResourceGroupContextMenuAction";

        /// <summary>
        /// Id of the ManageServerConnections context menu action.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_ManageServerConnectionsAction = "TranslationMemoryManagerView_Explorer_ContextMenu_ManageServerConnectionsAction";

        /// <summary>
        /// Id of the RemoveAllTranslationMemories context menu action.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_RemoveAllTranslationMemoriesAction = "TranslationMemoryManagerView_Explorer_ContextMenu_RemoveAllTranslationMemoriesAction";

        /// <summary>
        /// Id of the NewServerBasedTranslationMemory context menu action.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_NewServerBasedTranslationMemoryContextMenuAction = "TranslationMemoryManagerView_Explorer_ContextMenu_NewServerBasedTranslationMemoryContextMenuAction";

        /// <summary>
        /// Id of the OpenServerBasedTranslationMemory context menu action.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_OpenServerBasedTranslationMemoryContextMenuAction = "TranslationMemoryManagerView_Explorer_ContextMenu_OpenServerBasedTranslationMemoryContextMenuAction";

        /// <summary>
        /// Id of the translation memories menu separator 1.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_TranslationMemoriesSeparator1 = "TranslationMemoryManagerView_Explorer_ContextMenu_TranslationMemoriesSeparator1";

        /// <summary>
        /// Id of the translation memories menu separator 2.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_TranslationMemoriesSeparator2 = "TranslationMemoryManagerView_Explorer_ContextMenu_TranslationMemoriesSeparator2";

        /// <summary>
        /// Id of the translation memories menu separator 3.
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_TranslationMemoriesSeparator3 = "TranslationMemoryManagerView_Explorer_ContextMenu_TranslationMemoriesSeparator3";

        /// <summary>
        ///  Id of the DeleteSeverBasedTranslationMemorySeparator context menu separator
        /// </summary>
        public const string TranslationMemoryManagerView_Explorer_ContextMenu_DeleteServerBasedTranslationMemorySeparator = "TranslationMemoryManagerView_Explorer_ContextMenu_DeleteServerBasedTranslationMemorySeparator";

        /// <summary>
        /// Id of the OpenMaintenanceSession action.
        /// </summary>
        public const string OpenMaintenanceSessionAction = "OpenMaintenanceSessionAction";
        
        /// <summary>
        /// Id of the TranslationMemoryImport action.
        /// </summary>
        public const string TranslationMemoryImportAction = "TranslationMemoryImportAction";

        /// <summary>
        /// Id of the TranslationMemoryExport export action.
        /// </summary>
        public const string TranslationMemoryExportAction = "TranslationMemoryExportAction";
        
        /// <summary>
        /// Id of the AlignTranslatedDocuments context menu action.
        /// </summary>
        public const string AlignTranslatedDocumentsContextAction = "AlignTranslatedDocumentsContextAction";

        /// <summary>
        /// Id of the AlignTranslatedDocumentsSelectedFolder context menu action.
        /// </summary>
        public const string AlignTranslatedDocumentsSelectedFolderAction = "AlignTranslatedDocumentsSelectedFolderAction";

        /// <summary>
        /// Id of the RemoveManagementObject context menu action.
        /// </summary>
        public const string RemoveManagementObjectAction = "RemoveManagementObjectAction";

        /// <summary>
        /// Id of the ShowManagementObjectProperties context menu action.
        /// </summary>
        public const string ShowManagementObjectPropertiesAction = "ShowManagementObjectPropertiesAction";

        /// <summary>
        /// Id of the BatchEdit action.
        /// </summary>
        public const string BatchEditAction = "BatchEditAction";

        /// <summary>
        /// Id of the BatchDelete action.
        /// </summary>
        public const string BatchDeleteAction = "BatchDeleteAction";

        /// <summary>
        /// Id of the DeleteServerBasedTranslationMemoryActionAction.
        /// </summary>
        public const string DeleteServerBasedTranslationMemoryAction = "DeleteServerBasedTranslationMemoryAction";

        /// <summary>
        /// Id of the DeleteServerBasedLanguageDirection action.
        /// </summary>
        public const string DeleteServerBasedLanguageDirectionAction = "DeleteServerBasedLanguageDirectionAction";

        /// <summary>
        /// Id of the RefreshServerBasedTranslationMemory action.
        /// </summary>
        public const string RefreshServerBasedTranslationMemoryAction = "RefreshServerBasedTranslationMemoryAction";

        // import wizard
        /// <summary>
        /// Id of the import wizard.
        /// </summary>
        public const string TranslationMemoryImportWizard = "TranslationMemoryImportWizard";

        /// <summary>
        /// Id of the import wizard's select files page.
        /// </summary>
        public const string TranslationMemoryImportWizard_SelectFilesPage = "TranslationMemoryImportWizard_SelectFilesPage";

        /// <summary>
        /// Id of the import wizard's tmx options page.
        /// </summary>
        public const string TranslationMemoryImportWizard_TmxOptionsPage = "TranslationMemoryImportWizard_TmxOptionsPage";

        /// <summary>
        /// Id of the import wizard's document options page.
        /// </summary>
        public const string TranslationMemoryImportWizard_DocumentOptionsPage = "TranslationMemoryImportWizard_DocumentOptionsPage";

        /// <summary>
        /// Id of the import wizard's processing settings page.
        /// </summary>
        public const string TranslationMemoryImportWizard_GeneralOptionsPage = "TranslationMemoryImportWizard_OptionsPage";

        /// <summary>
        /// Id of the import wizard's alignment settings page.
        /// </summary>
        public const string TranslationMemoryImportWizard_AlignmentOptionsPage = "TranslationMemoryImportWizard_AlignmentOptionsPage";

        /// <summary>
        /// Id of the import wizard's importing page.
        /// </summary>
        public const string TranslationMemoryImportWizard_ImportingPage = "TranslationMemoryImportWizard_ImportingPage";

        /// <summary>
        /// Id of the import Tmx timeout in minutes key.
        /// </summary>
        public const string TranslationMemoryImportWizard_TmxImportTimeoutInMinutes = "TmxImportTimeoutInMinutes";

        /// <summary>
        /// Id of the import Tmx GroupShare polling interval in milliseconds key.
        /// </summary>
        public const string TranslationMemoryImportWizard_TmxImportGSServicePollingIntervalInMilliseconds = "TmxImportGSServicePollingIntervalInMilliseconds";

        // export wizard
        /// <summary>
        /// Id of the export wizard.
        /// </summary>
        public const string TranslationMemoryExportWizard = "TranslationMemoryExportWizard";

        /// <summary>
        /// Id of the export wizard's settings page.
        /// </summary>
        public const string TranslationMemoryExportWizard_SettingsPage = "TranslationMemoryExportWizard_SettingsPage";

        /// <summary>
        /// Id of the export wizard's exporting page.
        /// </summary>
        public const string TranslationMemoryExportWizard_ExportingPage = "TranslationMemoryExportWizard_ExportingPage";

        // batch edit wizard
        /// <summary>
        /// Id of the batch edit wizard.
        /// </summary>
        public const string TranslationMemoryBatchEditWizard = "TranslationMemoryBatchEditWizard";

        /// <summary>
        /// Id of the batch edit wizard's edit script page.
        /// </summary>
        public const string TranslationMemoryBatchEditWizard_EditScriptPage = "TranslationMemoryBatchEditWizard_EditScriptPage";

        /// <summary>
        /// Id of the batch edit wizard's batch edit job wizard page.
        /// </summary>
        public const string TranslationMemoryBatchEditWizard_BatchEditJobWizardPage = "TranslationMemoryBatchEditWizard_BatchEditJobWizardPage";

        // batch delete wizard
        /// <summary>
        /// Id of the batch delete wizard.
        /// </summary>
        public const string TranslationMemoryBatchDeleteWizard = "TranslationMemoryBatchDeleteWizard";

        /// <summary>
        /// Id of the batch delete wizard's delete script page.
        /// </summary>
        public const string TranslationMemoryBatchDeleteWizard_DeleteScriptPage = "TranslationMemoryBatchDeleteWizard_DeleteScriptPage";

        /// <summary>
        /// Id of the batch delete wizard's batch delete job page.
        /// </summary>
        public const string TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage = "TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage";

        // new tm wizard
        /// <summary>
        /// Id of the new translation memory wizard.
        /// </summary>
        public const string TranslationMemoryWizard = "TranslationMemoryWizard";

        /// <summary>
        /// Id of the new translation memory wizard's general page.
        /// </summary>
        public const string TranslationMemoryWizard_GeneralPage = "TranslationMemoryWizard_GeneralPage";

        /// <summary>
        /// Id of the new translation memory wizard's fields page.
        /// </summary>
        public const string TranslationMemoryWizard_FieldsPage = "TranslationMemoryWizard_FieldsPage";

        /// <summary>
        /// Id of the new translation memory wizard's language resources page.
        /// </summary>
        public const string TranslationMemoryWizard_LanguageResourcesPage = "TranslationMemoryWizard_LanguageResourcesPage";
        
        /// <summary>
        /// Id of the new translation memory wizard's creating page.
        /// </summary>
        public const string TranslationMemoryWizard_CreatingPage = "TranslationMemoryWizard_CreatingPage";

        // new server-based tm wizard
        /// <summary>
        /// Id of the open server-based translation memory wizard.
        /// </summary>
        public const string OpenServerBasedTmWizard = "OpenServerBasedTmWizard";
        
        /// <summary>
        /// Id of the open server-based translation memory wizard's select tm page.
        /// </summary>
        public const string OpenServerBasedTmWizard_SelectTmPage = "OpenServerBasedTmWizard_SelectTmPage";

        /// <summary>
        /// Id of the open server-based translation memory wizard's select tm language direction page.
        /// </summary>
        public const string OpenServerBasedTmWizard_SelectTmLanguageDirectionPage = "OpenServerBasedTmWizard_SelectTmLanguageDirectionPage";

        /// <summary>
        /// Id of the new server-based translation memory wizard.
        /// </summary>
        public const string ServerBasedTranslationMemoryWizard = "ServerBasedTranslationMemoryWizard";

        /// <summary>
        /// Id of the new server-based translation memory wizard's general page.
        /// </summary>
        public const string ServerBasedTranslationMemoryWizard_GeneralPage = "ServerBasedTranslationMemoryWizard_GeneralPage";
        
        /// <summary>
        /// Id of the new server-based translation memory wizard's language directions page.
        /// </summary>
        public const string ServerBasedTranslationMemoryWizard_LanguageDirectionsPage = "ServerBasedTranslationMemoryWizard_LanguageDirectionsPage";

        /// <summary>
        /// Id of the new server-based translation memory wizard's fields page.
        /// </summary>
        public const string ServerBasedTranslationMemoryWizard_FieldsPage = "ServerBasedTranslationMemoryWizard_FieldsPage";

        /// <summary>
        /// Id of the new server-based translation memory wizard's language resources page.
        /// </summary>
        public const string ServerBasedTranslationMemoryWizard_LanguageResourcesPage = "ServerBasedTranslationMemoryWizard_LanguageResourcesPage";
        
        /// <summary>
        /// Id of the new server-based translation memory wizard's creating page.
        /// </summary>
        public const string ServerBasedTranslationMemoryWizard_CreatingPage = "ServerBasedTranslationMemoryWizard_CreatingPage";

        // new field group template wizard
        /// <summary>
        /// Id of the new field group template wizard.
        /// </summary>
        public const string FieldGroupTemplateWizard = "FieldGroupTemplateWizard";

        /// <summary>
        /// Id of the new field group template wizard's general page.
        /// </summary>
        public const string FieldGroupTemplateWizard_GeneralPage = "FieldGroupTemplateWizard_GeneralPage";

        /// <summary>
        /// Id of the new field group template wizard's creating page.
        /// </summary>
        public const string FieldGroupTemplateWizard_CreatingPage = "FieldGroupTemplateWizard_CreatingPage";

        #endregion

        #region TM Maintenance

        /// <summary>id of the filter toolbar</summary>
        public const string TranslationMemoryManagerView_FilterToolBar = "TranslationMemoryManagerView_FilterToolBar";

        /// <summary>Id of the first page action.</summary>
        public const string Maintenance_SearchFirstPageAction = "Maintenance_SearchFirstPageAction";

        /// <summary>Id of the previous page action.</summary>
        public const string Maintenance_SearchPreviousPageAction = "Maintenance_SearchPreviousPageAction";

        /// <summary>Id of the next page action.</summary>
        public const string Maintenance_SearchNextPageAction = "Maintenance_SearchNextPageAction";

        /// <summary>Id of the last page action.</summary>
        public const string Maintenance_SearchLastPageAction = "Maintenance_SearchLastPageAction";

        /// <summary>Id of the commit changes and reApplySearch action.</summary>
        public const string Maintenance_CommitChangesAndReApplySearchAction = "Maintenance_CommitChangeAndReApplySearchsAction";

        /// <summary>Id of the commit changes and clear search action.</summary>
        public const string Maintenance_CommitChangesAndClearSearchAction = "Maintenance_CommitChangesAndClearSearchAction";

        /// <summary>Id of the context menu clipboard actions separator.</summary>
        public const string Maintenance_ContextMenu_ClipboardActions_Separator = "Maintenance_ContextMenu_ClipboardActions_Separator";

        /// <summary>Id of the apply filter action.</summary>
        public const string Maintenance_ApplyFilterAction = "Maintenance_ApplyFilterAction";

        /// <summary>Id of the add filter action</summary>
        public const string Maintenance_AddFilterAction = "Maintenance_AddFilterAction";

        /// <summary>Id of the delete filter action.</summary>
        public const string Maintenance_DeleteFilterAction = "Maintenance_DeleteFilterAction";

        /// <summary>Id of the save filter action.</summary>
        public const string Maintenance_SaveFilterAction = "Maintenance_SaveFilterAction";

        /// <summary>Id of the revert to saved filter action.</summary>
        public const string Maintenance_RevertToSavedFilterAction = "Maintenance_RevertToSavedFilterAction";

        /// <summary>Id of the export filters to file action.</summary>
        public const string Maintenance_ExportFiltersToFileAction = "Maintenance_ExportFiltersToFileAction";

        /// <summary>Id of the import filters from file action.</summary>
        public const string Maintenance_ImportFiltersFromFileAction = "Maintenance_ImportFiltersFromFileAction";

        /// <summary>Id of the delete translation unit action.</summary>
        public const string Maintenance_DeleteTranslationUnitAction = "Maintenance_DeleteTranslationUnitAction";

        /// <summary>Id of the filter dropdown toolbar label.</summary>
        public const string Maintenance_FilterDropDownToolBarLabel = "Maintenance_FilterDropDownToolBarLabel";

        /// <summary>Id of the filter dropdown command bar control.</summary>
        public const string Maintenance_FilterDropDownCommandBarControl = "Maintenance_FilterDropDownCommandBarControl";

        /// <summary>Id of the discard changes to translation unit action.</summary>
        public const string Maintenance_DiscardChangesToTranslationUnitAction = "Maintenance_DiscardChangesToTranslationUnitAction";

        /// <summary>Id of the show properties of active maintenance session action.</summary>
        public const string Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction = "Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction";

        /// <summary>Id of the align translated documents to active maintenance session action.</summary>
        public const string Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction = "Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction";

        /// <summary>Id of the set tagid display mode action.</summary>
        public const string Maintenance_SetTagIdTagDisplayModeAction = "Maintenance_SetTagIdTagDisplayModeAction";

        /// <summary>Id of the set no text display mode action.</summary>
        public const string Maintenance_SetNoTextTagDisplayModeAction = "Maintenance_SetNoTextTagDisplayModeAction";

        /// <summary>Id of the show whitespace characters action.</summary>
        public const string Maintenance_ShowMaintenanceWhitespaceCharactersAction = "Maintenance_ShowMaintenanceWhitespaceCharactersAction";

        /// <summary>Id of the tm document context menu.</summary>
        public const string TmManagerView_TmDocumentContextMenu = "TmManagerView_TmDocumentContextMenu";

        /// <summary>Id of the tm maintenance language drop down command bar control.</summary>
        public const string TmManagerView_MaintenanceLanguageCommandBarControl = "TmManagerView_MaintenanceLanguageCommandBarControl";

        /// <summary> Id of the TM maintenance OVR label control</summary>
        public const string TmManagerView_OverwriteStatusBarLabel = "TmManagerView_OverwriteStatusBarLabel";

        #endregion

        #region TM Alignment

        // alignment wizard
        /// <summary>
        /// Id of the alignment wizard.
        /// </summary>
        public const string AlignmentWizard = "AlignmentWizard";

        /// <summary>
        /// Id of the alignment wizard's assign files page.
        /// </summary>
        public const string AlignmentWizard_AddCreateTMPage = "AlignmentWizard_AddCreateTMPage";

        /// <summary>
        /// Id of the alignment wizard's language direction page.
        /// </summary>
        public const string AlignmentWizard_LanguageDirectionPage = "AlignmentWizard_LanguageDirectionPage";

        /// <summary>
        /// Id of the alignment wizard's files page.
        /// </summary>
        public const string AlignmentWizard_FilesPage = "AlignmentWizard_FilesPage";

        /// <summary>
        /// Id of the alignment wizard's general options page.
        /// </summary>
        public const string AlignmentWizard_GeneralOptionsPage = "AlignmentWizard_GeneralOptionsPage";

        /// <summary>
        /// Id of the alignment wizard's final page.
        /// </summary>
        public const string AlignmentWizard_FinalPage = "AlignmentWizard_FinalPage";

        #endregion

        #region Settings

        /// <summary>
        /// Id of the maintenance settings category.
        /// </summary>
        public const string Maintenance_SettingsPageCategory = "Maintenance_SettingsPageCategory";

        /// <summary>
        /// Id of the Maintenance general settings page.
        /// </summary>
        public const string Maintenance_SettingsPage_General = "Maintenance_SettingsPage_General";

        #endregion

        #region Common Constants

        /// <summary>
        /// Id of the Knowledge Base Url constant.
        /// </summary>
        public const string KnowledgeBaseUrl = "KnowledgeBaseUrl";

        /// <summary>
        /// Id of the ProjectManagementService.
        /// </summary>
        public const string ProjectManagementService = "ProjectManagementService";

        /// <summary>
        /// Id of the WonderlandActionService.
        /// </summary>

        public const string WonderlandActionService = "WonderlandActionService";

        #endregion

        #region Project Ribbon

        /// <summary>
        /// Id of the Start Task Ribbon Group.
        /// It displays actions for starting and stoping contributions in Language Cloud.
        /// </summary>
        public const string TasksRibbonGroup = "TasksRibbonGroup";

        /// <summary>
        /// Id of the Groupshare Ribbon Group.
        /// Displays options for publishing and opening projects over the Groupshare server.
        /// </summary>
        public const string GroupShareRibbonGroup = "GroupShareRibbonGroup";

        /// <summary>
        /// Id of the RibbonGroup that displays available GARLETOR Language Cloud actions like
        /// Opening GARLETOR Language Cloud Projects and Visit GARLETOR Cloud SubscriptionPage
        /// </summary>
        public const string LanguageCloudRibbonGroup = "LanguageCloudRibbonGroup";
        
        /// <summary>
        /// Id of the RibbonGroup that displays Packages related actions.
        /// </summary>
        public const string PackagesRibbonGroup = "PackagesRibbonGroup";

        /// <summary>
        /// Id of the command bar toolbar in the project.
        /// </summary>
        public const string ProjectToolBar = "ProjectToolBar";

        /// <summary>
        /// Action on the ribbon that opens a subscription expired dialog.
        /// </summary>
        public const string LanguageCloudSubscriptionAction = "LanguageCloudSubscriptionAction";

        /// <summary>
        /// Action on the ribbon that logout from GARLETOR Language Cloud Account
        /// </summary>
        public const string LanguageCloudLogoutAction = "LanguageCloudLogoutAction";

        /// <summary>
        /// Action on the ribbon that manages the GARLETOR Language Cloud Account
        /// </summary>
        public const string LanguageCloudManageAccountAction = "LanguageCloudManageAccountAction";

        /// <summary>
        /// Action on the ribbon that switch the GARLETOR Language Cloud Account
        /// </summary>
        
        public const string LanguageCloudSwitchAccountAction = "LanguageCloudSwitchAccountAction";
        /// <summary>
        /// Action on the ribbon that takes to the GARLETOR Language Cloud Account Page
        /// </summary>
        public const string LanguageCloudVisitSubscriptionPageAction = "LanguageCloudVisitSubscriptionPageAction";

        /// <summary>
        /// A new separator for Split button and Activate Task actions
        /// </summary>
        public const string LanguageCloudActionsSeparator = "LanguageCloudActionsSeparator";

        /// <summary>
        /// Id of the New Project action.
        /// </summary>
        public const string NewProjectAction = "NewProjectAction";

        /// <summary>
        /// Id of the New Language Cloud Project action.
        /// </summary>
        public const string NewLanguageCloudProjectAction = "NewLanguageCloudProjectAction";

        /// <summary>
        /// Id of the New Project Action 
        /// </summary>
        public const string NewProjectAction1 = "NewProjectAction1";

        /// <summary>
        /// Id of the Open Project action.
        /// </summary>
        public const string OpenProjectAction = "OpenProjectAction";

        /// <summary>
        /// Id of the Current project menu displayed in the Start view.
        /// </summary>
        public const string CurrentProjectMenu = "CurrentProjectMenu";

        /// <summary>
        /// Id of the Current project combobox displayed in the Start view.
        /// </summary>
        public const string CurrentProjectComboBox = "CurrentProjectComboBox";

        /// <summary>
        /// Id of the open project from list action.
        /// </summary>
        public const string OpenProjectFromListAction = "OpenProjectFromListAction";

        /// <summary>
        /// Id of the set active project action.
        /// </summary>
        public const string SetActiveProjectAction = "SetActiveProjectAction";

        /// <summary>
        /// Id of the Download cloud project action.
        /// </summary>
        public const string DownloadCloudProjectAction = "DownloadCloudProjectAction";

        /// <summary>
        /// Id of the open project in cloud action used to navigate to GARLETOR Language Cloud.
        /// </summary>
        public const string OpenProjectInCloudActionFromProjectsView = "OpenProjectInCloudActionFromProjectsView";

        /// <summary>
        /// Id of the open project in cloud action used to navigate to GARLETOR Language Cloud from files view.
        /// </summary>
        public const string OpenProjectInCloudActionFromFilesView = "OpenProjectInCloudActionFromFilesView";

        /// <summary>
        /// Action to save garletor xliff files to project
        /// </summary>
        public const string SaveToCloudAction = "SaveToCloudAction";

        /// <summary>
        /// Id of the DownloadAllFilesFromProjectsViewAction action.
        /// </summary>
        public const string DownloadAllFilesFromProjectsViewAction = "DownloadAllFilesFromProjectsViewAction";

        /// <summary>
        /// The id of the Refresh action.
        /// </summary>
        public const string RefreshCloudProjectsAction = "RefreshCloudProjectsAction";

        /// <summary>
        /// The id of the Refresh action.
        /// </summary>
        public const string RefreshProjectsListAction = "RefreshProjectsListAction";

        /// <summary>
        /// Id of the open containing folder action for a project.
        /// </summary>
        public const string Project_OpenContainingFolderAction = "Project_OpenContainingFolderAction";

        #endregion

        #region Editor/Intellisense Ribbon

        /// <summary>
        /// Id of the IntelliSense RibbonGroup.
        /// </summary>
        public const string IntellisenseRibbonGroup = "IntellisenseRibbonGroup";

        /// <summary>
        /// Id of the IntelliSense Confirmed Input behavior type.
        /// </summary>
        public const string IntellisenseConfirmedInputBehavior = "IntellisenseConfirmedInputBehavior";

        /// <summary>
        /// Id of the IntelliSense Direct Input behavior type.
        /// </summary>
        public const string IntellisenseDirectInputlBehavior = "IntellisenseDirectInputlBehavior";

        /// <summary>
        /// Id of the IntelliSense dynamic action menu.
        /// </summary>
        public const string IntellisenseDynamicActionMenu = "IntellisenseDynamicActionMenu";

        #endregion

        #region Editor/Symbols Ribbon

        /// <summary>
        /// Id of the Symbols RibbonGroup.
        /// </summary>
        public const string SymbolsRibbonGroup = "SymbolsRibbonGroup";

        /// <summary>
        /// Id of the insert symbol action.
        /// </summary>
        public const string InsertSymbolAction = "InsertSymbolAction";

        #endregion

        #region Comments/Messages Ribbon

        /// <summary>
        /// Id of the Comments RibbonGroup.
        /// </summary>
        public const string CommentsRibbonGroup = "CommentsRibbonGroup";

        #endregion

        #region Review Ribbon

        /// <summary>
        /// Id of the File RibbonGroup.
        /// </summary>
        public const string ReviewFileActionsRibbonGroup = "ReviewFileActionsRibbonGroup";

        /// <summary>
        /// Id of the Track Changes RibbonGroup.
        /// </summary>
        public const string TrackChangesRibbonGroup = "TrackChangesRibbonGroup";

        #endregion

        #region View Ribbon

        /// <summary>
        /// Id of the Display RibbonGroup.
        /// </summary>
        public const string DisplayFilterRibbonGroup = "DisplayFilterRibbonGroup";

        #endregion

        #endregion

        #region Project Menu

        /// <summary>
        /// Separator between project actions and global project actions such as settings
        /// </summary>
        public const string ProjectMenu_GlobalProjectActionsSeparator = "ProjectMenu_GlobalProjectActionsSeparator";

        /// <summary>
        /// Action to open project settings
        /// </summary>
        public const string ProjectSettingsAction = "ProjectSettingsAction";

        // Batch menu
        /// <summary>
        /// Batch processing menu containing the available batch commands on a project
        /// </summary>
        public const string ProjectBatchProcessingMenu = "ProjectBatchProcessingMenu";

        /// <summary>
        /// Context menu for batch processing operations
        /// </summary>
        public const string ProjectBatchProcessingContextMenu = "ProjectBatchProcessingContextMenu";

        /// <summary>
        /// Toolbar menu for batch processing operations
        /// </summary>
        public const string ProjectBatchProcessingToolBarMenu = "ProjectBatchProcessingToolBarMenu";


        // custom tasks menu container
        /// <summary>
        /// Action to run a custom project workflow task outside the project wizard
        /// </summary>
        public const string CustomProjectTaskAction = "CustomProjectTaskAction";

        /// <summary>
        /// Action to complete a project
        /// </summary>
        public const string CompleteProjectAction = "CompleteProjectAction";

        /// <summary>
        /// Action to reactivate a completed project
        /// </summary>
        public const string ReactivateProjectAction = "ReactivateProjectAction";

        /// <summary>
        /// Action to create a project template from an existing project
        /// </summary>
        public const string CreateProjectTemplateAction = "CreateProjectTemplateAction";

        /// <summary>
        /// Separator before file server actions (publish, check out, check in and so on).
        /// </summary>
        public const string FileRibbonTab_LocalServerActionsSeparator = "FileRibbonTab_LocalServerActionsSeparator";

        /// <summary>
        /// Action to open the manage customers dialog
        /// </summary>
        public const string ManageCustomersAction = "ManageCustomersAction";

        /// <summary>
        /// Action to open the manage project locations dialog
        /// </summary>
        public const string ManageProjectLocationsAction = "ManageProjectLocationsAction";

        /// <summary>
        /// Action to open the manage project templates dialog
        /// </summary>
        public const string ManageProjectTemplatesAction = "ManageProjectTemplatesAction";

        /// <summary>
        /// Ribbon Setup button group
        /// </summary>
        public const string File_SetupMenu = "File_SetupMenu";

        /// <summary>
        /// Action to open the manage users dialog.
        /// </summary>
        public const string ManageUsersAction = "ManageUsersAction";

        /// <summary>
        /// Action to manage complex tasks.
        /// </summary>
        public const string ManageComplexTasksAction = "ManageComplexTasksAction";
        #endregion

        #region Project Wizards

        // new project wizard
        /// <summary>
        /// Id of the project wizard.
        /// </summary>
        public const string ProjectWizard = "ProjectWizard";

        /// <summary>
        /// Id of the project wizard's general page.
        /// </summary>
        public const string ProjectWizard_ProjectGeneralPage = "ProjectWizard_ProjectGeneralPage";

        /// <summary>
        /// Id of the project wizard's assignment page.
        /// </summary>
        public const string ProjectWizard_ProjectAssignmentsPage = "ProjectWizard_ProjectAssignmentsPage";


        /// <summary>
        /// Id of the project wizard's One Step page.
        /// </summary>
        public const string OneStepProjectWizard_OneStepPage = "ProjectWizard_OneStep";

        /// <summary>
        /// Id of the project wizard's bilingual files page.
        /// </summary>
        public const string ProjectWizard_ProjectBilingualFilesPage = "ProjectWizard_ProjectBilingualFilesPage";

        /// <summary>
        /// Id of the project wizard's translation sources page.
        /// </summary>
        public const string ProjectWizard_TranslationSourcesPage = "ProjectWizard_TranslationSourcesPage";

        /// <summary>
        /// Id of the project wizard's terminology databases page.
        /// </summary>
        public const string ProjectWizard_TermbasesPage = "ProjectWizard_TermbasesPage";

        /// <summary>
        /// Id of the project wizard's batch task page.
        /// </summary>
        public const string ProjectWizard_BatchTaskPage = "ProjectWizard_BatchTaskPage";

        /// <summary>
        /// The id of the project wizard summary page.
        /// </summary>
        public const string ProjectWizard_SummaryPage = "ProjectWizard_SummaryPage";


        // batch task wizard
        /// <summary>
        /// Project Settings - batch processing settings category
        /// </summary>
        public const string BatchProcessingSettingsCategory = "BatchProcessingSettingsCategory";

        /// <summary>
        /// Settings page id for the project template start task template. It differs from the
        /// category id on the next line only in its last word, so keep the two apart when naming
        /// the page or the category.
        /// </summary>
        public const string ProjectTemplate_StartTaskTemplate_SettingsPage = "ProjectTemplate_StartTaskTemplate_SettingsPage";
        /// <summary>
        /// Settings category id paired with the page above. Only the "SettingsCategory" suffix
        /// tells them apart.
        /// </summary>
        public const string ProjectTemplate_StartTaskTemplate_SettingsCategory = "ProjectTemplate_StartTaskTemplate_SettingsCategory";

        /// <summary>
        /// Id of the project batch processing wizard.
        /// </summary>
        public const string BatchProcessingWizard = "BatchProcessingWizard";

        /// <summary>
        /// Id of the project batch processing wizard's task template settings page.
        /// </summary>
        public const string BatchProcessingWizard_TaskTemplatePage = "BatchProcessingWizard_TaskTemplatePage";

        /// <summary>
        /// Id of the project batch processing wizard's files page.
        /// </summary>
        public const string BatchProcessingWizard_FilesWizardPage = "BatchProcessingWizard_FilesWizardPage";

        /// <summary>
        /// Id of the project batch processing wizard's basic settings page.
        /// </summary>
        public const string BatchProcessingWizard_TaskSettingsPage = "BatchProcessingWizard_TaskSettingsPage";

        /// <summary>
        /// Id of the project batch processing wizard's perfect match settings page.
        /// </summary>
        public const string BatchProcessingWizard_PerfectMatchSettingsPage = "BatchProcessingWizard_PerfectMatchSettingsPage";

        /// <summary>
        /// Id of the project batch processing wizard's final page.
        /// </summary>
        public const string BatchProcessingWizard_FinalPage = "BatchProcessingWizard_FinalPage";

        /// <summary>
        /// Id of the project batch processing wizard's import from external review settings page.
        /// </summary>
        public const string BatchProcessingWizard_ImportFromExternalReviewSettingsPage = "BatchProcessingWizard_ImportFromExternalReviewSettingsPage";

        /// <summary>
        /// The name of the batch processing retrofit used only to retrofit files, folders and projects.
        /// </summary>
        public const string BatchProcessingWizard_Retrofit = "BatchProcessingWizard_Retrofit";

        // project details page
        /// <summary>
        /// Id of the project settings category.
        /// </summary>
        public const string ProjectSettingsCategory = "ProjectSettingsCategory";

        /// <summary>
        /// Id of the project details settings page.
        /// </summary>
        public const string ProjectDetailsSettingsPage = "ProjectDetailsSettingsPage";

        /// <summary>
        /// Id of the project template settings category.
        /// </summary>
        public const string ProjectTemplateSettingsCategory = "ProjectTemplateSettingsCategory";

        /// <summary>
        /// Id of the project template details settings page.
        /// </summary>
        public const string ProjectTemplateDetailsSettingsPage = "ProjectTemplateDetailsSettingsPage";

        /// <summary>
        /// Id of the project wizard's final page.
        /// </summary>
        public const string ProjectWizard_FinalPage = "ProjectWizard_FinalPage";

        /// <summary>
        /// Id of the project wizard's translation resources  page.
        /// </summary>
        public const string LanguageCloudProjectWizard_TranslationResourcesPage = "LanguageCloudProjectWizard_TranslationResourcesPage";

        /// <summary>
        /// Id of the project wizard's pricing models page.
        /// </summary>
        public const string LanguageCloudProjectWizard_PricingModelsPage = "LanguageCloudProjectWizard_PricingModelsPage";

        /// <summary>
        /// Id of the project wizard's workflow page.
        /// </summary>
        public const string LanguageCloudProjectWizard_WorkflowPage = "LanguageCloudProjectWizard_WorkflowPage";


        // project summary page
        /// <summary>
        /// The id of the project wizard summary page.
        /// </summary>
        public const string LanguageCloudProjectWizard_SummaryPage = "LanguageCloudProjectWizard_SummaryPage";

        #endregion

        #region Project Views

        /// <summary>
        /// Id of the Details ViewPart.
        /// </summary>
        public const string ManagerView_DetailsViewPart = "ManagerView_DetailsViewPart";

        /// <summary>
        /// Id of the Projects List ViewPart.
        /// </summary>
        public const string ProjectsView_ProjectsListViewPart = "ProjectsView_ProjectsListViewPart";

        /// <summary>
        /// Id of the Project Details ViewPart.
        /// </summary>
        public const string ProjectsView_ProjectDetailsViewPart = "ProjectsView_ProjectDetailsViewPart";

        /// <summary>
        /// Id of the Project Task History ViewPart
        /// </summary>
        public const string ProjectsView_ProjectTaskHistoryViewPart = "ProjectsView_ProjectTaskHistoryViewPart";

        /// <summary>
        /// Id of the Project Attributes ViewPart.
        /// </summary>
        public const string ProjectsView_ProjectAttributesViewPart = "ProjectsView_ProjectAttributesViewPart";

        /// <summary>
        /// Id of the Confirmation Statistics ViewPart.
        /// </summary>
        public const string ProjectsView_ConfirmationStatisticsViewPart = "ProjectsView_ConfirmationStatisticsViewPart";

        /// <summary>
        /// Id of the Analysis Statistics ViewPart.
        /// </summary>
        public const string ProjectsView_AnalysisStatisticsViewPart = "ProjectsView_AnalysisStatisticsViewPart";


        /// <summary>
        /// Report Web view
        /// </summary>
        public const string ReportsView_ReportViewPart = "ReportsView_ReportViewPart";

        /// <summary>
        /// The id of the report web view context menu.
        /// </summary>
        public const string ReportsView_ReportViewPart_ContextMenu = "ReportsView_ReportViewPart_ContextMenu";

        /// <summary>
        /// Id of the explorer bar context menu.
        /// </summary>
        public const string ReportsView_ExplorerBarControl_ContextMenu = "ReportsView_ExplorerBarControl_ContextMenu";

        /// <summary>
        /// Report Command Bar tab
        /// </summary>
        public const string ReportRibbon = "ReportRibbon";

        /// <summary>
        /// Report tab actions
        /// </summary>
        public const string PrintReportAction = "PrintReportAction";

        /// <summary>
        /// Save the report as a file.
        /// </summary>
        public const string SaveReportAsAction = "SaveReportAsAction";

        /// <summary>
        /// Delete report
        /// </summary>
        public const string DeleteReportAction = "DeleteReportAction";
        #endregion

        #region Project Filter Settings

        /// <summary>
        /// Id of the project filter type filter setting.
        /// </summary>
        public const string TypeFilter_SettingId = "ProjectTypeFilter";

        /// <summary>
        /// Id of the project filter status filter setting.
        /// </summary>
        public const string StatusFilter_SettingId = "ProjectStatusFilter";

        /// <summary>
        /// Id of the project filter due date filter setting.
        /// </summary>
        public const string DueDateFilter_SettingId = "ProjectDueDateFilter";

        #endregion

        #region File Ribbon Tab / File View

        /// <summary>
        /// Id of the command bar separator in the files view toolbar.
        /// </summary>
        public const string FilesViewToolBar_AddActionsSeparator = "FilesViewToolBar_AddActionsSeparator";

        /// <summary>
        /// Id of the command bar separator in the files view toolbar.
        /// </summary>
        public const string FilesViewToolBar_RemoveActionsSeparator = "FilesViewToolBar_RemoveActionsSeparator";

        /// <summary>
        /// Id of the command bar separator in the files view toolbar.
        /// </summary>
        public const string FilesViewToolBar_OpenActionsSeparator = "FilesViewToolBar_OpenActionsSeparator";

        /// <summary>
        /// Id of the Details ViewPart.
        /// </summary>
        public const string FilesView_FileDetailsViewPart = "FilesView_FileDetailsViewPart";

        /// <summary>
        /// Id of the Confirmation Statistics ViewPart.
        /// </summary>
        public const string FilesView_ConfirmationStatisticsViewPart = "FilesView_ConfirmationStatisticsViewPart";

        /// <summary>
        /// Id of the Analysis Statistics ViewPart.
        /// </summary>
        public const string FilesView_AnalysisStatisticsViewPart = "FilesView_AnalysisStatisticsViewPart";

        /// <summary>
        /// Id of the Folder Structure ViewPart.
        /// </summary>
        public const string FilesView_FolderTreeViewPart = "FilesView_FolderTreeViewPart";

        /// <summary>
        /// Id of the All Descendants user preference.
        /// </summary>
        public const string FolderTreeView_AllDescendants_Preference = "FolderTreeView_AllDescendants_Preference";

        /// <summary>
        /// Id of the File List ViewPart.
        /// </summary>
        public const string FilesView_FileListViewPart = "FilesView_FileListViewPart";

        /// <summary>
        /// Id to track the selected target language code in the file view.
        /// </summary>
        public const string FilesView_SelectedTargetLanguageCodeSettingId = "SelectedTargetLanguageCode";

        /// <summary>
        /// Id to track the service group for the file list view.
        /// </summary>
        public const string FilesView_FileListViewSettingsGroupId = "FileViewServiceSettings";

        /// <summary>
        /// Id of the File Attributes ViewPart.
        /// </summary>
        public const string FilesView_FileAttributesViewPart = "FilesView_FileAttributesViewPart";

        /// <summary>
        /// Id of the Update File (Reload) action in the toolbar.
        /// </summary>
        public const string FilesView_UpdateFileAction = "FilesView_FileListViewPart_UpdateFileAction";

        /// <summary>
        /// Id of the file list view ViewPart context menu.
        /// </summary>
        public const string FilesView_FileListViewPart_TaskList_ContextMenu = "FilesView_FileListViewPart_TaskList_ContextMenu";

        /// <summary>
        /// Id of the Complete Task in Language Cloud action.
        /// </summary>
        public const string FilesView_FolderTreeViewPart_CompleteLCTaskAction = "FilesView_FolderTreeViewPart_CompleteLCTaskAction";

        /// <summary>
        /// Id of the Download All Translatable Files action.
        /// </summary>
        public const string FilesView_FileListViewPart_DownloadAllFilesAction = "FilesView_FileListViewPart_DownloadAllFilesAction";

        /// <summary>
        /// Id of the FolderActionsSeparator separating download actions.
        /// </summary>
        public const string FilesView_FolderTreeViewPart_ContextMenu_FolderActionsSeparator = "FilesView_FolderTreeViewPart_ContextMenu_FolderActionsSeparator";


        /// <summary>
        /// Id of the file list view action to open task for the selected folder in Language Cloud.
        /// </summary>
        public const string FilesView_FolderTreeViewPart_OpenTaskInLanguageCloudAction = "FilesView_FolderTreeViewPart_OpenTaskInLanguageCloudAction";

        /// <summary>
        /// Id for the command bar control separator for the batch tasks menu
        /// </summary>
        public const string FilesView_BatchTasksMenuSeparator = "FilesView_FileListViewPart_ContextMenu_TaskMenuSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Files view top list context menu.
        /// </summary>
        public const string FilesView_OpenActionsSeparator = "FilesView_FileListViewPart_ContextMenu_OpenActionsSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Files view top list context menu.
        /// </summary>
        public const string FilesView_ChangeFileUsageSeparator = "FilesView_FileListViewPart_ContextMenu_ChangeFileUsageSeparator";


        /// <summary>
        /// Id of the command bar control separator in the Files view top list context menu.
        /// </summary>
        public const string FilesView_RevertToXliffSeparator = "FilesView_FileListViewPart_ContextMenu_RevertToXliffSeparator";

        /// <summary>
        /// Id of the command bar control separator in the Files view top list context menu.
        /// </summary>

        public const string FilesView_CompleteLCTaskSeparator = "FilesView_FileListViewPart_ContextMenu_CompleteLCTaskSeparator";

        /// <summary>
        /// Id of the command bar control in the Files view top list context menu.
        /// </summary>
        public const string FilesView_FolderTreeViewPart_ReleaseLCTaskAction = "FilesView_FolderTreeViewPart_ReleaseLCTaskAction";

        /// <summary>
        /// Id of the command bar control separator in the Files view folder list context menu.
        /// </summary>
        public const string FilesView_FileAssignmentSeparator = "FilesView_FileListViewPart_ContextMenu_FileAssignmentSeparator";

        /// <summary>
        /// Id of the FileListSelectAllAction.
        /// </summary>
        public const string FileListSelectAllAction = "FileListSelectAllAction";

        /// <summary>
        /// Id of the context menu action to open a file in the default program registered for the file type.
        /// </summary>
        public const string OpenFileExternallyAction = "FilesView_FileListViewPart_OpenFileExternally";

        /// <summary>
        /// Id of the context menu action to open up a containing folder to files selected.
        /// </summary>
        public const string OpenContainingFolderAction = "OpenContainingFolderAction";

        /// <summary>
        /// Files view action that opens the selected file for translation. It sits with the other
        /// open actions, before the FilesView_OpenActions2Separator entry, and its value equals the
        /// member name.
        /// </summary>
        public const string OpenForTranslationAction = "OpenForTranslationAction";

        /// <summary>
        /// Open action paired with OpenForTranslationAction and OpenForSignOffAction. Each has its
        /// own id, so one can be placed or handled without the others.
        /// </summary>
        public const string OpenForReviewAction = "OpenForReviewAction";

        /// <summary>
        /// Sign-off counterpart of the two open actions above. Like them, its value equals the
        /// member name.
        /// </summary>
        public const string OpenForSignOffAction = "OpenForSignOffAction";

        /// <summary>
        /// Id of the command bar control separator in the Files view top list context menu.
        /// </summary>
        public const string FilesView_OpenActions2Separator = "FilesView_FileListViewPart_Menu_OpenActions2Separator";

        /// <summary>
        /// Id of the batch processing menu.  This shows only on files or folders.
        /// </summary>
        public const string FilesBatchProcessingMenu = "FilesBatchProcessingMenu";

        /// <summary>
        /// Id of the batch processing menu.  Shown when files view home tab click on file button.
        /// </summary>
        public const string FileRibbonTab_BatchProcessingMenu = "FileRibbonTab_BatchProcessingMenu";

        /// <summary>
        /// Toolbar copy of the batch processing menu, alongside FilesBatchProcessingMenu and
        /// FileRibbonTab_BatchProcessingMenu. The value is spelled "ToolBar", while the
        /// change-phase and assign-file entries below use "Toolbar". Ordinal string comparison in
        /// .NET is case-sensitive, so copy the exact spelling.
        /// </summary>
        public const string FileToolBar_BatchProcessingMenu = "FileToolBar_BatchProcessingMenu";

        /// <summary>
        /// Id of the change file phase menu.
        /// </summary>
        public const string ChangeFilePhaseMenu = "ChangeFilePhaseMenu";

        /// <summary>
        /// Id of the change file phasemenu.
        /// </summary>
        public const string FileToolbar_ChangeFilePhaseMenu = "FileToolbar_ChangeFilePhaseMenu";

        /// <summary>
        /// Id of the change file phase menu on the ribbon.
        /// </summary>
        public const string FileRibbonTab_ChangeFilePhaseMenu = "FileRibbonTab_ChangeFilePhaseMenu";

        /// <summary>
        /// Id of the assign file menu.
        /// </summary>
        public const string AssignFileMenu = "AssignFileMenu";

        /// <summary>
        /// Toolbar copy of the assign file menu. It is separate from AssignFileMenu above and from
        /// the ribbon copy below, so each host has its own id.
        /// </summary>
        public const string FileToolbar_AssignFileMenu = "FileToolbar_AssignFileMenu";

        /// <summary>
        /// Ribbon copy of the assign file menu, following the same pattern as
        /// FileRibbonTab_ChangeFilePhaseMenu and FileRibbonTab_BatchProcessingMenu.
        /// </summary>
        public const string FileRibbonTab_AssignFileMenu = "FileRibbonTab_AssignFileMenu";

        /// <summary>
        /// Id of the TranslatableDocumentBatchProcessingMenu.
        /// </summary>
        public const string TranslatableDocumentBatchProcessingMenu = "TranslatableDocumentBatchProcessingMenu";

        /// <summary>
        /// Id of the context menu action to open a file in another program.
        /// </summary>
        public const string OpenFileWithAction = "FilesView_FileListViewPart_OpenFileWith";

        /// <summary>
        /// Id of the add file ribbon action menu.
        /// </summary>
        public const string FilesView_AddFileActionMenu = "FilesView_FileListViewPart_AddFileRibbonActionMenu";

        /// <summary>
        /// Id of the add file context menu.
        /// </summary>
        public const string FilesView_AddFileActionContextMenu = "FilesView_FileListViewPart_AddFileActionContextMenu";

        /// <summary>
        /// Id of the add file action.
        /// </summary>
        public const string FilesView_AddFileAction = "FilesView_FileListViewPart_AddFileAction";

        /// <summary>
        /// Id of the quick add file action.
        /// </summary>
        public const string FilesView_QuickAddFileAction = "FilesView_FileListViewPart_QuickAddFileAction";

        /// <summary>
        /// Id of the add reference file action.
        /// </summary>
        public const string FilesView_AddReferenceFileAction = "FilesView_FileListViewPart_AddReferenceFileAction";

        /// <summary>
        /// Id of the BatchTasks action.
        /// </summary>
        public const string FilesView_FileListViewPart_BatchTasksAction = "FilesView_FileListViewPart_BatchTasksAction";

        /// <summary>
        /// Id off the add folder action.
        /// </summary>
        public const string FilesView_AddFolderAction = "FilesView_FileListViewPart_AddFolderAction";

        /// <summary>
        /// Id off the AddNewFolder action.
        /// </summary>
        public const string FilesView_FileListViewPart_AddNewFolderAction = "FilesView_FileListViewPart_AddNewFolderAction";

        /// <summary>
        /// Id off the RemoveFiles action.
        /// </summary>
        public const string FilesView_FileListViewPart_RemoveFilesAction = "FilesView_FileListViewPart_RemoveFilesAction";

        /// <summary>
        /// Id off the RemoveFolder action.
        /// </summary>
        public const string FilesView_FileListViewPart_RemoveFolderAction = "FilesView_FileListViewPart_RemoveFolderAction";

        /// <summary>
        /// Id off the ChangeFileUsage action.
        /// </summary>
        public const string FilesView_FileListViewPart_ChangeFileUsageAction = "FilesView_FileListViewPart_ChangeFileUsageAction";

        /// <summary>
        /// Id of the context menu action to open a document in the LC online editor.
        /// </summary>
        public const string FilesView_FileListViewPart_OpenDocumentInOnlineEditorAction = "FilesView_FileListViewPart_OpenDocumentInOnlineEditorAction";

        /// <summary>
        /// Registered ICommandId for Refresh cloud task list.
        /// </summary>
        public const string FilesView_RefreshFilesListAction = "RefreshFilesListAction";

        #endregion

        #region Settings

        /// <summary>
        /// Id of pretranslate file wizard's basic settings page.
        /// </summary>
        public const string TranslationWizard_BasicSettingsPage = "TranslationWizard_BasicSettingsPage";

        /// <summary>
        /// Id of the files settings category.
        /// </summary>
        public const string FileSettings_Category = "FileSettings_Category";

        /// <summary>
        /// General file settings
        /// </summary>
        public const string FileSettings_General = "FileSettings_General";

        /// <summary>
        /// The translation memory settings category.
        /// </summary>
        public const string TranslationMemorySettings_Category = "TranslationMemorySettings_Category";

        /// <summary>
        /// The translation memories settings page.
        /// </summary>
        public const string TranslationMemorySettings_TranslationMemories = "TranslationMemorySettings_TranslationMemories";

        /// <summary>
        /// The search settings page.
        /// </summary>
        public const string TranslationMemorySettings_Search = "TranslationMemorySettings_Search";

        /// <summary>
        /// The penalties settings page.
        /// </summary>
        public const string TranslationMemorySettings_Penalties = "TranslationMemorySettings_Penalties";

        /// <summary>
        /// The filters settings page.
        /// </summary>
        public const string TranslationMemorySettings_Filters = "TranslationMemorySettings_Filters";

        /// <summary>
        /// The updates settings page.
        /// </summary>
        public const string TranslationMemorySettings_Update = "TranslationMemorySettings_Update";

        /// <summary>
        /// Id of the Auto Localization settings category.
        /// </summary>
        public const string TranslationMemorySettings_AutoLocalization_Category = "TranslationMemorySettings_AutoLocalization_Category";

        /// <summary>
        /// The auto localization settings page.
        /// </summary>
        public const string TranslationMemorySettings_AutoLocalization = "TranslationMemorySettings_AutoLocalization";

        /// <summary>
        /// The dates and times settings page.
        /// </summary>
        public const string TranslationMemorySettings_DatesTimes = "TranslationMemorySettings_DatesTimes";

        /// <summary>
        /// The measurements settings page.
        /// </summary>
        public const string TranslationMemorySettings_Measurements = "TranslationMemorySettings_Measurements";
        
        /// <summary>
        /// The numbers and currency settings page.
        /// </summary>
        public const string TranslationMemorySettings_NumbersCurrency = "TranslationMemorySettings_NumbersCurrency";
        
        /// <summary>
        /// The language resources settings page.
        /// </summary>
        public const string TranslationMemorySettings_LanguageResources = "TranslationMemorySettings_LanguageResources";

        /// <summary>
        /// Id of the translation memory settings category.
        /// </summary>
        public const string TranslationMemorySetup_Category = "TranslationMemorySetup_Category";

        /// <summary>
        /// General translation memory settings.
        /// </summary>
        public const string TranslationMemorySetup_General = "TranslationMemorySetup_General";

        /// <summary>
        /// Language direction translation memory settings.
        /// </summary>
        public const string TranslationMemorySetup_LanguageDirections = "TranslationMemorySetup_LanguageDirections";

        /// <summary>
        /// Fields and settings page translation memory settings.
        /// </summary>
        public const string TranslationMemorySetup_FieldsAndSettings = "TranslationMemorySetup_FieldsAndSettings";

        /// <summary>
        /// Language resources translation memory settings.
        /// </summary>
        public const string TranslationMemorySetup_LanguageResources = "TranslationMemorySetup_LanguageResources";

        /// <summary>
        /// Access rights page translation memory settings.
        /// </summary>
        public const string TranslationMemorySetup_AccessRights = "TranslationMemorySetup_AccessRights";

		/// <summary>
        /// The id for the tuning setting page
        /// </summary>
        public const string TranslationMemorySetup_Tuning = "TranslationMemorySetup_Tuning";
	
        /// <summary>
        /// The id of the fragment alignment settings page.
        /// </summary>
        public const string TranslationMemorySetup_FragmentAlignment = "TranslationMemorySetup_FragmentAlignment";

        /// <summary>
        /// Id of the translation memory template settings category.
        /// </summary>
        public const string TranslationMemoryTemplateSetup_Category = "TranslationMemoryTemplateSetup_Category";

        /// <summary>
        /// General translation memory template settings.
        /// </summary>
        public const string TranslationMemoryTemplateSetup_General = "TranslationMemoryTemplateSetup_General";

        /// <summary>
        /// Fields and settings page translation memory template settings.
        /// </summary>
        public const string TranslationMemoryTemplateSetup_FieldsAndSettings = "TranslationMemoryTemplateSetup_FieldsAndSettings";

        /// <summary>
        /// Language resources translation memory template settings.
        /// </summary>
        public const string TranslationMemoryTemplateSetup_LanguageResources = "TranslationMemoryTemplateSetup_LanguageResources";

        /// <summary>
        /// The language direction settings category.
        /// </summary>
        public const string LanguageDirections_Category = "LanguageDirections_Category";

        /// <summary>
        /// The general language direction settings page.
        /// </summary>
        public const string LanguageDirections_General = "LanguageDirections_General";

        /// <summary>
        /// The language direction settings category.
        /// </summary>
        public const string LanguageDirection_Category_All = "LanguageDirection_Category_All";

        /// <summary>
        /// The language direction settings category.
        /// </summary>
        public const string LanguageDirection_Category = "LanguageDirection_Category";

        /// <summary>
        /// The all languages settings category.
        /// </summary>
        public const string AllLanguages_Category_UniqueId = "AllLanguages_Category";

        /// <summary>
        /// Auto suggestion dictionaries settings category.
        /// </summary>
        public const string AutoSuggestDictionariesSettings_Category = "AutoSuggestionDictionariesSettings_Category";

        /// <summary>
        /// The general auto suggestion dictionary settings page.
        /// </summary>
        public const string AutoSuggestDictionariesSettings_General = "AutoSuggestionDictionariesSettings_General";

        /// <summary>
        /// The category of the Fuzzy Match Repair settings pages.
        /// </summary>
        public const string FuzzyMatchRepairSettingsCategory = "FuzzyMatchRepairSettingsCategory";

        /// <summary>
        /// The general Fuzzy Match Repair settings page.
        /// </summary>
        public const string FuzzyMatchRepairSettingsGeneral = "FuzzyMatchRepairSettingsGeneral";
        
        /// <summary>
        /// Id of the terminology setup and settings category.
        /// </summary>
        public const string TermbaseSetup_Category = "TermbaseSetup_Category";

        /// <summary>
        /// Id of the general page.
        /// </summary>
        public const string TermbaseSetup_General = "TermbaseSetup_General";

        /// <summary>
        /// The Languages page.
        /// </summary>
        public const string TermbaseSetup_Languages = "TermbaseSetup_Languages";

        /// <summary>
        /// The Fields page.
        /// </summary>
        public const string TermbaseSetup_Fields = "TermbaseSetup_Fields";

        /// <summary>
        /// The EntryStructure page.
        /// </summary>
        public const string TermbaseSetup_EntryStructure = "TermbaseSetup_EntryStructure";

        /// <summary>
        /// The Layouts page.
        /// </summary>
        public const string TermbaseSetup_Layouts = "TermbaseSetup_Layouts";

        /// <summary>
        /// The Filters page.
        /// </summary>
        public const string TermbaseSetup_Filters = "TermbaseSetup_Filters";

        /// <summary>
        /// The InputModels page.
        /// </summary>
        public const string TermbaseSetup_InputModels = "TermbaseSetup_InputModels";

        /// <summary>
        /// The ImportDefinitions page.
        /// </summary>
        public const string TermbaseSetup_ImportDefinitions = "TermbaseSetup_ImportDefinitions";

        /// <summary>
        /// The ExportDefinitions page.
        /// </summary>
        public const string TermbaseSetup_ExportDefinitions = "TermbaseSetup_ExportDefinitions";

        #endregion

        #region Tools menu

        /// <summary>
        /// The id of the generate auto suggestion dictionary tools menu item.
        /// </summary>
        public const string ToolsMenu_GenerateAutoSuggestDictionary = "ToolsMenu_GenerateAutoSuggestDictionary";
        
        /// <summary>
        /// The id of the generate auto suggestion dictionary tools menu separator.
        /// </summary>
        public const string ToolsMenu_GenerateAutoSuggestDictionarySeparator = "ToolsMenu_GenerateAutoSuggestDictionarySeparator";
        #endregion

        #region GenerateAutoSuggestDictionary
        // tools menu action
        /// <summary>
        /// The id of the generate auto suggestion dictionary action.
        /// </summary>
        public const string GenerateAutoSuggestDictionaryAction = "GenerateAutoSuggestDictionaryAction";

        // generate auto suggest dictionary wizard
        /// <summary>
        /// The id of the generate auto suggestion dictionary wizard.
        /// </summary>
        public const string GenerateAutoSuggestDictionaryWizard = "GenerateAutoSuggestDictionaryWizard";

        /// <summary>
        /// The id of the generate auto suggestion dictionary wizard's translation memory location page.
        /// </summary>
        public const string GenerateAutoSuggestDictionaryWizard_TranslationMemoryLocationPage = "GenerateAutoSuggestDictionaryWizard_TranslationMemoryLocationPage";

        /// <summary>
        /// The id of the generate auto suggestion dictionary wizard's options page.
        /// </summary>
        public const string GenerateAutoSuggestDictionaryWizard_OptionsPage = "GenerateAutoSuggestDictionaryWizard_OptionsPage";

        /// <summary>
        /// The id of the generate auto suggestion dictionary wizard's translation units page.
        /// </summary>
        public const string GenerateAutoSuggestDictionaryWizard_TranslationUnitsPage = "GenerateAutoSuggestDictionaryWizard_TranslationUnitsPage";

        /// <summary>
        /// The id of the generate auto suggestion dictionary wizard's auto suggestion dictionary location page.
        /// </summary>
        public const string GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryLocationPage = "GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryLocationPage";

        /// <summary>
        /// The id of the generate auto suggestion dictionary wizard's job page.
        /// </summary>
        public const string GenerateAutoSuggestDictionaryWizard_JobPage = "GenerateAutoSuggestDictionaryWizard_JobPage";
        #endregion

        #region MigrateLocalTmsToCloud

        /// <summary>
        /// Id of the MigrateLocalTmsToCloudAction startview action
        /// </summary>
        public const string MigrateLocalTmsToCloudAction = "MigrateLocalTmsToCloud";

        /// <summary>
        /// Id of the MigrateLocalTmsToCloudWizard wizard
        /// </summary>
        public const string MigrateLocalTmsToCloudWizard = "MigrateLocalTmsToCloudWizard";

        /// <summary>
        /// Id of CloudTmConfiguration page.
        /// </summary>
        public const string MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage = "MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage";

        /// <summary>
        /// Id of TranslationMemoryLocation page
        /// </summary>
        public const string MigrateLocalTmsToCloudWizard_TranslationMemoryLocationWizardPage = "MigrateLocalTmsToCloudWizard_TranslationMemoryLocationWizardPage";
        #endregion

        #region MigrateTbsToCloud

        /// <summary>
        /// Id of the MigrateTbsToCloudAction startview action
        /// </summary>
        public const string MigrateTbsToCloudAction = "MigrateTbsToCloud";

        /// <summary>
        /// Id of the MigrateTbsToCloudWizard wizard
        /// </summary>
        public const string MigrateTbsToCloudWizard = "MigrateTbsToCloudWizard";

        /// <summary>
        /// Id of TermbaseLocation page
        /// </summary>
        public const string MigrateTbsToCloudWizard_TermbaseLocationWizardPage = "MigrateTbsToCloudWizard_TermbaseLocationWizardPage";

        /// <summary>
        /// Id of CloudTbsConfiguration page
        /// </summary>
        public const string MigrateTbsToCloudWizard_CloudTbsConfigurationWizardPage = "MigrateTbsToCloudWizard_CloudTbsConfigurationWizardPage";

        #endregion

        #region Project Settings

        /// <summary>
        /// The project settings category for terminology databases.
        /// </summary>
        public const string ProjectTermbaseSettingsCategory = "ProjectTermbaseSettingsCategory";

        /// <summary>
        /// Id of the general project terminology databases page.
        /// </summary>
        public const string ProjectTermbaseSettingsPage = "ProjectTermbaseSettingsPage";

        /// <summary>
        /// The terminology recognition project terminology database settings page.
        /// </summary>
        public const string ProjectTermbaseRecognitionSettingsPage = "ProjectTermbaseRecognitionSettingsPage";

        /// <summary>
        /// The project terminology fields project terminology database settings page.
        /// </summary>
        public const string ProjectTermbaseFieldsSettingsPage = "ProjectTermbaseFieldsSettingsPage";

        /// <summary>
        /// Id of the quality assurance category.
        /// </summary>
        public const string VerificationSettingsCategory = "VerificationSettingsCategory";

        /// <summary>
        /// Id of the quality assurance language direction category.
        /// </summary>
        public const string VerificationLanguageDirectionSettingsCategory = "VerificationLanguageDirectionSettingsCategory";

        /// <summary>
        /// Id of the QA check [new] language direction settings category.
        /// </summary>
        public const string QACheckerLanguageDirectionSettingsCategory = "Garletor.Verification.QAChecker.QACheckerLanguageDirectionMain";

        /// <summary>
        /// Id of the translation quality assessment category.
        /// </summary>
        public const string TranslationQualityAssessmentSettingsCategory = "TranslationQualityAssessmentSettingsCategory";

        /// <summary>
        /// The document types translation quality assessment settings page.
        /// </summary>
        public const string TranslationQualityAssessmentDocumentTypesSettingsPage = "TranslationQualityAssessmentDocumentTypesSettingsPage";

        /// <summary>
        /// The categories translation quality assessment settings page.
        /// </summary>
        public const string TranslationQualityAssessmentCategorySettingsPage = "TranslationQualityAssessmentCategorySettingsPage";

        /// <summary>
        /// The severities translation quality assessment settings page.
        /// </summary>
        public const string TranslationQualityAssessmentSeveritySettingsPage = "TranslationQualityAssessmentSeveritySettingsPage";

        /// <summary>
        /// The fail criteria translation quality assessment settings page.
        /// </summary>
        public const string TranslationQualityFailCriteriaSettingsPage = "TranslationQualityFailCriteriaSettingsPage";


        /// <summary>
        /// The profiles translation quality assessment settings page.
        /// </summary>
        public const string TranslationQualityProfileSettingsPage = "TranslationQualityProfileSettingsPage";

        #endregion

        #region Translation Memory Automation

        /// <summary>
        /// Id of the fragment alignment automation wizard.
        /// </summary>
        public const string FragmentAlignmentAutomationWizard = "FragmentAlignmentAutomationWizard";

        /// <summary>
        /// Id of the fragment alignment automation wizard's backup translation memory location page.
        /// </summary>
        public const string FragmentAlignmentAutomationWizard_BackupTranslationMemoryLocationWizardPage = "FragmentAlignmentAutomationWizard_BackupTranslationMemoryLocationWizardPage";

        /// <summary>
        /// Id of the fragment alignment automation wizard's job page.
        /// </summary>
        public const string FragmentAlignmentAutomationWizard_FragmentAlignmentAutomationJobWizardPage = "FragmentAlignmentAutomationWizard_FragmentAlignmentAutomationJobWizardPage";

        /// <summary>
        /// Id of the translation memory automation wizard.
        /// </summary>
        public const string TranslationMemoryAutomation_TranslationMemoryAutomationWizard = "TranslationMemoryAutomation_TranslationMemoryAutomationWizard";

        /// <summary>
        /// Id of the translation memory automation wizard's backup translation memory location page.
        /// </summary>
        public const string TranslationMemoryAutomation_BackupTranslationMemoryLocationWizardPage = "TranslationMemoryAutomation_BackupTranslationMemoryLocationWizardPage";

        /// <summary>
        /// Id of the translation memory automation wizard's upgrade translation memory location page.
        /// </summary>
        public const string TranslationMemoryAutomation_UpgradeTranslationMemoryLocationWizardPage = "TranslationMemoryAutomation_UpgradeTranslationMemoryLocationWizardPage";

        /// <summary>
        /// Id of the translation memory automation wizard's job page.
        /// </summary>
        public const string TranslationMemoryAutomation_TranslationMemoryAutomationJobWizardPage = "TranslationMemoryAutomation_TranslationMemoryAutomationJobWizardPage";

        /// <summary>
        /// Id of the translation memory upgrade.
        /// </summary>
        public const string TranslationMemoryUpgrade = "TranslationMemoryUpgrade";

        #endregion

        #region StartView

        /// <summary>
        /// Id of the StartView.
        /// </summary>
        public const string StartView = "StartView";

        /// <summary>
        /// Id of the Project Ribbon tab.
        /// </summary>
        public const string StartView_ToolGroup_Project = "StartView_ToolGroup_Project";

        /// <summary>
        /// Id of the TranslationMemory Ribbon tab.
        /// </summary>
        public const string StartView_ToolGroup_TranslationMemory = "StartView_ToolGroup_TranslationMemory";

        /// <summary>
        /// Id of the MultiTerm Ribbon tab.
        /// </summary>
        public const string StartView_ToolGroup_MultiTerm = "StartView_ToolGroup_MultiTerm";

        /// <summary>
        /// Id of the CurrentProject Details ViewPart.
        /// </summary>
        public const string StartView_CurrentProjectDetailsViewPart = "StartView_CurrentProjectDetailsViewPart";

        /// <summary>
        /// Id of the CurrentProject's Confirmation Statistics ViewPart.
        /// </summary>
        public const string StartView_CurrentProjectConfirmationStatisticsViewPart = "StartView_CurrentProjectConfirmationStatisticsViewPart";

        /// <summary>
        /// Id of the CurrentProject's Analysis Statistics ViewPart.
        /// </summary>
        public const string StartView_CurrentProjectAnalysisStatisticsViewPart = "StartView_CurrentProjectAnalysisStatisticsViewPart";

        /// <summary>
        /// Id of the Tasks ViewPart.
        /// </summary>
        public const string StartView_TasksViewPart = "StartView_TasksViewPart";

        /// <summary>
        /// Id of the Projects List ViewPart.
        /// </summary>
        public const string StartView_ProjectsViewPart = "StartView_ProjectsViewPart";

        /// <summary>
        /// Id of the Settings Category.
        /// </summary>
        public const string StartView_SettingsCategory = "StartView_SettingsCategory";

        /// <summary>
        /// Id of the General Settings Page.
        /// </summary>
        public const string StartView_SettingsPage = "StartView_SettingsPage";

        /// <summary>
        /// Id of the Help ViewPart.
        /// </summary>
        public const string StartView_HelpViewPart = "StartView_HelpViewPart";

        /// <summary>
        /// Id of the News ViewPart.
        /// </summary>
        public const string StartView_NewsViewPart = "StartView_NewsViewPart";

        /// <summary>
        /// Id of the Samples ViewPart.
        /// </summary>
        public const string StartView_SamplesViewPart = "StartView_SamplesViewPart";

        /// <summary>
        /// Id of the Launch MultiTerm action.
        /// </summary>
        public const string LaunchMultiTermAction = "LaunchMultiTermAction";

        /// <summary>
        /// Id of the Create New Termbase action.
        /// </summary>
        public const string CreateNewTermbaseAction = "CreateNewTermbaseAction";

        /// <summary>
        /// Id of the Open Termbase action.
        /// </summary>
        public const string OpenTermbaseAction = "OpenTermbaseAction";

        /// <summary>
        /// Id of the Launch Passolo action
        /// </summary>
        public const string LaunchPassoloAction = "LaunchPassoloAction";

        /// <summary>
        /// Id of the Translation Memory Migration Tool action.
        /// </summary>
        public const string TranslationMemoryMigrationToolAction = "TranslationMemoryMigrationToolAction";

        /// <summary>
        /// Id of the Align Translated Documents action.
        /// </summary>
        public const string AlignTranslatedDocumentsAction = "AlignTranslatedDocumentsAction";

        /// <summary>
        /// Id of the Setup Wizard.
        /// </summary>
        public const string SetupWizard = "SetupWizard";

        /// <summary>
        /// Id of the Setup Wizard's Welcome page.
        /// </summary>
        public const string SetupWizard_WelcomePage = "SetupWizard_WelcomePage";

        /// <summary>
        /// Id of the Setup Wizard's Current User page.
        /// </summary>
        public const string SetupWizard_CurrentUserPage = "SetupWizard_CurrentUserPage";

        /// <summary>
        /// Id of the Setup Wizard's Provide Feedback page.
        /// </summary>
        public const string SetupWizard_ProvideFeedbackPage = "SetupWizard_ProvideFeedbackPage";

        /// <summary>
        /// Id of the Setup Wizard's User Profile page.
        /// </summary>
        public const string SetupWizard_UserProfilePage = "SetupWizard_UserProfilePage";

        /// <summary>
        /// Id of the Setup Wizard's Language Choice page.
        /// </summary>
        public const string SetupWizard_LanguageChoicePage = "SetupWizard_LanguageChoicePage";

        /// <summary>
        /// Id of the Setup Wizard's Samples page.
        /// </summary>
        public const string SetupWizard_SamplesPage = "SetupWizard_SamplesPage";

        /// <summary>
        /// Id of the Welcome ViewPart.
        /// </summary>
		public const string SimpleStartView_WelcomeViewPart = "SimpleStartView_WelcomeViewPart";

        #endregion

        #region MultiTerm Startup

        /// <summary>
        /// Configuration key for the MultiTerm startup page.
        /// </summary>
        public const string MultiTermStartup = "MultiTermStartup";

        #endregion

        /// <summary>
        /// Configuration key for the location of the OpenExchange apps.
        /// </summary>
        public const string OpenExchangeAppsLocationKey = "OpenExchangeAppsLocation";

        /// <summary>
        /// Id of the dynamic confirmation action menu.
        /// </summary>
        public const string Confirmation_DynamicActionMenu = "Confirmation_DynamicActionMenu";

        /// <summary>
        /// The id for the RibbonGroup which contains the translation memory related actions.
        /// </summary>
        public const string TranslationMemoryRibbonGroup = "TranslationMemoryRibbonGroup";

        /// <summary>
        /// The id for the RibbonGroup which contains the translation memory related actions in the Advanced view.
        /// </summary>
        public const string AdvancedRibbonTab_TranslationMemoryRibbonGroup = "AdvancedRibbonTab_TranslationMemoryRibbonGroup";

        /// <summary>
        /// The id for the RibbonGroup which contains the terminology related actions in the Editor view.
        /// </summary>
        public const string TerminologyRibbonGroup = "TerminologyRibbonGroup";

        /// <summary>
        /// Id of the Clipboard RibbonGroup.
        /// </summary>
        public const string ClipboardRibbonGroup = "ClipboardRibbonGroup";

        /// <summary>
        /// Id of the Editing RibbonGroup.
        /// </summary>
        public const string EditingRibbonGroup = "EditingRibbonGroup";

        /// <summary>
        /// Id of the Editing RibbonGroup.
        /// </summary>
        public const string AdvancedRibbonTab_EditingRibbonGroup = "AdvancedRibbonTab_EditingRibbonGroup";

        /// <summary>
        /// Id of the Formatting RibbonGroup.
        /// </summary>
        public const string FormattingRibbonGroup = "FormattingRibbonGroup";

        /// <summary>
        /// Id of the Quick Insert RibbonGroup.
        /// </summary>
        public const string QuickInsertRibbonGroup = "QuickInsertRibbonGroup";

        /// <summary>
        /// Id of the SegmentOptions RibbonGroup (Home/Edit/SegmentOptions).
        /// </summary>
        public const string SegmentActionsRibbonGroup = "SegmentActionsRibbonGroup";

        /// <summary>
        /// Id of the SegmentOptions RibbonGroup (Advanced/Edit/SegmentOptions).
        /// </summary>
        public const string AdvancedRibbonTab_SegmentActionsRibbonGroup = "AdvancedRibbonTab_SegmentActionsRibbonGroup";

        /// <summary>
        /// Id of the Formatting RibbonGroup (Advanced/Edit/Formatting).
        /// </summary>
        public const string AdvancedRibbonTab_FormattingRibbonGroup = "AdvancedRibbonTab_FormattingRibbonGroup";

        /// <summary>
        /// The id for the RibbonGroup which contains the terminology management related actions in the Editor view.
        /// </summary>
        public const string TerminologyManagementRibbonGroup = "TerminologyManagementRibbonGroup";

        /// <summary>
        /// The id for the RibbonGroup which contains the Passolo related actions in the Editor view.
        /// </summary>
        public const string PasoloRibbonGroup = "PasoloRibbonGroup";

        /// <summary>
        /// Shortcuts Ribbon Group Id. Ribbon Group that hosts shortcut actions
        /// </summary>
        public const string ShortcutsRibbonGroup = "ShortcutsRibbonGroup";

        /// <summary>
        /// Retrofit Ribbon Group Id. Ribbon Group that hosts retrofitting actions
        /// </summary>
        public const string RetrofitGroup = "RetrofitGroup";

        /// <summary>
        /// Ribbon command id. Command id to show shortcuts.
        /// </summary>
        public const string ShowShortCutsSystemAction = "ShowShortCutsSystemAction";

        /// <summary>
        /// Id of the QualityAssuranceGroup ribbon group.
        /// </summary>
        /// <value>Quality Assurance</value>
        public const string QualityAssuranceGroup = "Quality Assurance";

        /// <summary>
        /// The id for the dynamic Lock action.
        /// </summary>
        public const string Lock_DynamicActionMenu = "Lock_DynamicActionMenu";

        /// <summary>
        /// The ID of the action for displaying the alignment options in the welcome view
        /// </summary>
        public const string WelcomeView_AlignmentMenu = "WelcomeView_AlignmentMenu_Id";

        /// <summary>
        /// The ID of the action for displaying the alignment options in the translation memory view
        /// </summary>
        public const string TranslationMemoryView_AlignmentMenu = "TranslationMemoryView_AlignmentMenu_Id";

        /// <summary>
        /// The action ID for executing data discovery when the user clicks the button in the TellMe
        /// </summary>
        public const string TellMeDataDiscoveryAction = "TellMe Data Discovery";

        /// <summary>
        /// The ID of the Tell Me RibbonGroup.
        /// </summary>
        public const string TellMeDataDiscoveryRibbonGroup = "TellMeDataDiscoveryRibbonGroup";

        /// <summary>
        /// The command Id to open browser at the Drarovex Events page.
        /// </summary>
        public const string HelpWebResourcesDrarovexEventsAction = "HelpWebResourcesDrarovexEventsAction";

        /// <summary>
        /// Command id to open browser at the Studio Blog page.
        /// </summary>
        public const string HelpWebResourcesStudioBlogAction = "helpWebResourcesStudioBlogAction";

        /// <summary>
        /// The ID of the VerificationProjectSettings command.
        /// </summary>
        public const string VerficationProjectSettingsAction = "VerficationProjectSettingsAction";
     
        /// <summary>
        /// The id of the Display filter status.
        /// </summary>
        public const string EditorView_CurrentDisplayFilterStatusLabel = "EditorView_CurrentDisplayFilterStatusLabel";
 
        /// <summary>
        /// The id of the Search filter status.
        /// </summary>
        public const string EditorView_CurrentSearchFilterStatusLabel = "EditorView_CurrentSearchFilterStatusLabel";
 
        /// <summary>
        /// The id of the activate display filter action.
        /// </summary>
        public const string ActivateDisplayFilterSearchBoxAction = "ActivateDisplayFilterSearchBoxAction";
 
        /// <summary>
        /// The id of the folding filter dropdown activation action.
        /// </summary>
        public const string ActivateDisplayFilterFoldingFiltersAction = "ActivateDisplayFilterFoldingFiltersAction";

        /// <summary>
        /// The id of the command for displaying the feedback settings.
        /// </summary>
        public const string CustomerExperienceFeedbackOptionsAction = "CustomerExperienceFeedbackOptionsAction";

        /// <summary>
        /// The id of the goto alignment viewpart.
        /// </summary>
        public const string AlignmentEditorGoToViewPart = "AlignmentEditorGoToViewPart";

        #region Alignment Editor Context Menu

        /// <summary>
        /// The id of the alignment editor document context menu.
        /// </summary>
        public const string AlignmentEditorView_DocumentContextMenu = "AlignmentEditorView_DocumentContextMenu";

        /// <summary>
        /// The id of the clipboard separator in the alignment editor context menu.
        /// </summary>
        public const string AlignmentEditorView_DocumentContextMenu_ClipboardSeparator = "AlignmentEditorView_DocumentContextMenu_ClipboardSeparator";

        #endregion

        #region Alignment Editor Ribbon

        /// <summary>
        /// The id of the clipboard ribbon group on the alignment editor ribbon.
        /// </summary>
        public const string AlignmentEditorView_DocumentClipboardGroup = "AlignmentEditorView_DocumentClipboardGroup";

        /// <summary>
        /// The id of the alignment action ribbon group on the alignment editor ribbon.
        /// </summary>
        public const string AlignmentEditorView_AlignmentActionsGroup = "AlignmentEditorView_AlignmentActionsGroup";

        /// <summary>
        /// The id of the alignment confirm ribbon group on the document view ribbon.
        /// </summary>
        public const string AlignmentEditorView_AlignmentConfirmGroup = "AlignmentEditorView_AlignmentConfirmGroup";

        /// <summary>
        /// The id of the alignment edit mode ribbon group on the document view ribbon.
        /// </summary>
        public const string AlignmentEditorView_AlignmentEditModeGroup = "AlignmentEditorView_AlignmentEditModeGroup";

        /// <summary>
        /// The id of the alignment navigation ribbon group on the document view ribbon.
        /// </summary>
        public const string AlignmentEditorView_AlignmentNavigationGroup = "AlignmentEditorView_AlignmentNavigationGroup";

        #endregion

        #region Alignment Editor Ribbon actions

        /// <summary>
        /// The id action for confirming an alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_ConfirmAlignmentAction = "AlignmentEditorView_ConfirmAlignmentAction";

        /// <summary>
        /// The id action for confirming all alignments in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_ConfirmAllAlignmentsAction = "AlignmentEditorView_ConfirmAllAlignmentsAction";

        /// <summary>
        /// The id action for rejecting an alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_RejectAlignmentAction = "AlignmentEditorView_RejectAlignmentAction";

        /// <summary>
        /// The id action for adding an alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_AddAlignmentAction = "AlignmentEditorView_AddAlignmentAction";

        /// <summary>
        /// The id action for connecting one to one alignments in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_ConnectOneToOneAlignmentsAction = "AlignmentEditorView_ConnectOneToOneAlignmentsAction";

        /// <summary>
        /// The id action for removing an alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_RemoveAlignmentAction = "AlignmentEditorView_RemoveAlignmentAction";

        /// <summary>
        ///  The id action for removing all alignments in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_RemoveAllAlignmentsActionAction = "AlignmentEditorView_RemoveAllAlignmentsActionAction";

        /// <summary>
        /// The id action for importing data into translation memory in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_TranslationMemoryImportAction = "AlignmentEditorView_TranslationMemoryImportAction";

        /// <summary>
        /// The id action for advanced importing of data into translation memory in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_AdvancedTranslationMemoryImportAction = "AlignmentEditorView_AdvancedTranslationMemoryImportAction";

        /// <summary>
        /// The id action for going to an alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_GoToAlignmentAction = "AlignmentEditorView_GoToAlignmentAction";

        /// <summary>
        /// The id action for going to the next alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_NextAlignmentAction = "AlignmentEditorView_NextAlignmentAction";

        /// <summary>
        /// The id action for going to the previous alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_PreviousAlignmentAction = "AlignmentEditorView_PreviousAlignmentAction";

        /// <summary>
        /// The id of the file actions ribbon group on the alignment editor ribbon.
        /// </summary>
        public const string AlignmentEditorView_FileActionsGroup = "AlignmentEditorView_FileActionsGroup";

        /// <summary>
        /// The id action for opening an alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_OpenAlignmentAction = "AlignmentEditorView_OpenAlignmentAction";

        /// <summary>
        /// The id action for aligning documents in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_AlignDocumentsAction = "AlignmentEditorView_AlignDocumentsAction";

        /// <summary>
        /// The id action for realigning documents in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_RealignDocumentsAction = "AlignmentEditorView_RealignDocumentsAction";

        /// <summary>
        /// The id action for saving an aligned document in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_SaveAlignedDocumentAction = "AlignmentEditorView_SaveAlignedDocumentAction";

        /// <summary>
        /// The id action for saving an alignment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_SaveAlignmentAction = "AlignmentEditorView_SaveAlignmentAction";

        /// <summary>
        /// The id action for saving an alignment as in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_SaveAlignmentAsAction = "AlignmentEditorView_SaveAlignmentAsAction";

        /// <summary>
        /// The id action for closing the active alignment session in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_CloseActiveAlignmentSessionAction = "AlignmentEditorView_CloseActiveAlignmentSessionAction";

        /// <summary>
        /// The id action for closing all of the alignment sessions in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_CloseAllAlignmentSessionsAction = "AlignmentEditorView_CloseAllAlignmentSessionsAction";

        /// <summary>
        /// The id action split current segment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_SplitCurrentSegmentAction = "AlignmentEditorView_SplitCurrentSegmentAction";

        /// <summary>
        /// The id action insert a new segment before the current segment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_InsertSegmentBeforeAction = "AlignmentEditorView_InsertSegmentBeforeAction";

        /// <summary>
        /// The id action insert a new segment after the current segment in the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_InsertSegmentAfterAction = "AlignmentEditorView_InsertSegmentAfterAction";

        /// <summary>
        /// The id action to open a retrofit document from the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_OpenRetrofitAction = "AlignmentEditorView_OpenRetrofitAction";

        /// <summary>
        /// The id action to update a file from the alignment editor ribbon menu.
        /// </summary>
        public const string AlignmentEditorView_RetrofitUpdateProjectFileAction = "AlignmentEditorView_RetrofitUpdateProjectFileAction";

        #endregion

        #region Alignment Editor Wizards

        /// <summary>
        /// The id of the alignment editor align documents wizard.
        /// </summary>
        public const string AlignmentEditorView_AlignDocumentsWizard = "AlignmentEditorView_AlignDocumentsWizard";

        /// <summary>
        /// The id of the align documents wizard's assign translation memory page.
        /// </summary>
        public const string AlignmentEditorView_AlignDocumentsWizard_AddCreateTMPage = "AlignmentEditorView_AlignDocumentsWizard_AddCreateTMPage";

        /// <summary>
        /// The id of the align documents wizard's language direction page.
        /// </summary>
        public const string AlignmentEditorView_AlignDocumentsWizard_LanguageDirectionPage = "AlignmentEditorView_AlignDocumentsWizard_LanguageDirectionPage";

        /// <summary>
        /// The id of the alignment editor translation memory import wizard.
        /// </summary>
        public const string AlignmentEditorView_TranslationMemoryImportWizard = "AlignmentEditorView_TranslationMemoryImportWizard";

        /// <summary>
        /// The id of the alignment editor translation memory import wizard's assign translation memory page.
        /// </summary>
        public const string AlignmentEditorView_TranslationMemoryImportWizard_AddCreateTMPage = "AlignmentEditorView_TranslationMemoryImportWizard_AddCreateTMPage";

        /// <summary>
        /// The id of the alignment editor translation memory import wizard's align document general processing page.
        /// </summary>
        public const string AlignmentEditorView_TranslationMemoryImportWizard_AlignmentGeneralOptionsPage = "AlignmentEditorView_TranslationMemoryImportWizard_AlignmentGeneralOptionsPage";

        /// <summary>
        /// The id of the alignment editor translation memory import wizard's align document alignment import options page.
        /// </summary>
        public const string AlignmentEditorView_TranslationMemoryImportWizard_AlignmentImportOptionsPage = "AlignmentEditorView_TranslationMemoryImportWizard_AlignmentImportOptionsPage";

        #endregion

        /// <summary>
        /// The id of the Fuzzy Match Repair metadata key.
        /// </summary>
        public const string FuzzyMatchRepairMetaDataKey = "FuzzyMatchRepair";

        #region Project Server

        /// <summary>
        /// The category of the project server settings pages
        /// </summary>
        public const string ProjectServerSettings_Category = "ProjectServerSettings_Category";

        /// <summary>
        /// The id of the Project server settings page
        /// </summary>
        public const string ProjectServerSettings_Page = "ProjectServerSettings_Page";

        #endregion

        #region Project Operations
        /// <summary>
        /// create project template operation
        /// </summary>
        public const string ProjectOperation_CreateProjectTemplate = "CreateProjectTemplateOperation";

        /// <summary>
        /// add new folder operation
        /// </summary>
        public const string ProjectOperation_AddNewFolder = "AddNewFolderOperation";

        /// <summary>
        /// add files to project operation
        /// </summary>
        public const string ProjectOperation_AddFiles = "AddFilesOperation";

        /// <summary>
        /// quick add files operation
        /// </summary>
        public const string ProjectOperation_QuickAddFiles = "QuickAddFilesOperation";

        /// <summary>
        /// add reference files to project operation
        /// </summary>
        public const string ProjectOperation_AddReferenceFiles = "AddReferenceFilesOperation";

        /// <summary>
        /// remove files from project operation
        /// </summary>
        public const string ProjectOperation_RemoveFiles = "RemoveFilesFromProjectOperation";

        /// <summary>
        /// update files operation (reload)
        /// </summary>
        public const string ProjectOperation_UpdateFiles = "UpdateFilesOperation";

        /// <summary>
        /// add files in folders operation
        /// </summary>
        public const string ProjectOperation_AddFolder = "AddFolderOperation";

        /// <summary>
        /// complete project operation
        /// </summary>
        public const string ProjectOperation_CompleteProject = "CompleteProjectOperation";

        /// <summary>
        /// publish project operation
        /// </summary>
        public const string ProjectOperation_PublishProject = "StudioPublishProjectOperation";

        /// <summary>
        /// revert to in progress operation
        /// </summary>
        public const string ProjectOperation_RevertToInProgress = "RevertToInProgressProjectOperation";

        /// <summary>
        /// Change project file usage operation (project and reference)
        /// </summary>
        public const string ProjectOperation_ChangeFileUsage = "ChangeProjectFileUsageOperation";

        /// <summary>
        /// remove folders project operation.
        /// </summary>
        public const string ProjectOperation_RemoveFolderProject = "RemoveFolderProjectOperation";

        /// <summary>
        /// "save as" operation
        /// </summary>
        public const string ProjectOperation_SaveAs = "SaveAsOperation";

        /// <summary>
        /// export for external review operation
        /// </summary>
        public const string ProjectOperation_ExportForExternalReview = "ExportForExternalReviewOperation";

        /// <summary>
        /// open settings operation for project
        /// </summary>
        public const string ProjectOperation_OpenProjectSettings = "OpenSettingsOperation";

        /// <summary>
        /// operation to upload document to lc
        /// </summary>
        public const string ProjectOperation_UploadSdlxliffInLanguageCloud = "UploadSdlxliffInLanguageCloud";

        /// <summary>
        /// operation to upload document to lc
        /// </summary>
        public const string ProjectOperation_UploadFileInLanguageCloud = "UploadFileInLanguageCloud";

        /// <summary>
        /// The id of the product help action
        /// </summary>
        public const string HelpWebResources_OnlineProductHelpAction = "OnlineProductHelp";

        /// <summary>
        /// The id of the support action
        /// </summary>
        public const string HelpWebResources_SupportAction = "Support";

        /// <summary>
        /// Id of the support and maintenance action
        /// </summary>
        public const string HelpWebResources_SupportAndMaintenanceAction = "SupportAndMaintenance";
        
        /// <summary>
        /// The id of the support and maintenance agreement action
        /// </summary>
        public const string HelpWebResources_SupportAndMaintenanceAgreementAction = "SupportAndMaintenanceAgreement";
        
        /// <summary>
        /// The id of the product support and maintenance agreement action
        /// </summary>
        public const string HelpWebResources_ProductSupportAndMaintenanceAgreementAction = "ProductSupportAndMaintenanceAgreement";

        /// <summary>
        /// The operation name to download a project from the cloud
        /// </summary>
        public const string ProjectOperation_DownloadCloudProject = "DownloadCloudProject";

        /// <summary>
        /// Operation name for downloading cloud task files. The value drops both "Cloud" and the
        /// "Operation" suffix that most names in this region carry. Only the string is compared,
        /// not the member name.
        /// </summary>
        public const string ProjectOperation_DownloadCloudTaskFiles = "DownloadTaskFiles";

        /// <summary>
        /// Operation name for completing a task file in Language Cloud. Like most entries here, the
        /// value ends in "Operation".
        /// </summary>
        public const string ProjectOperation_CompleteTaskFileInLanguageCloud = "CompleteTaskFileInLanguageCloudOperation";

        /// <summary>
        /// The value keeps the "ProjectOperation_" prefix and equals the member name, unlike its
        /// neighbours. Use the literal as written.
        /// </summary>
        public const string ProjectOperation_SetCurrentProject = "ProjectOperation_SetCurrentProject";

        /// <summary>
        /// Operation name for reverting a task in Language Cloud. The value ends in "Operation"
        /// like its neighbours.
        /// </summary>
        public const string ProjectOperation_RevertTaskInLanguageCloud = "RevertTaskInLanguageCloudOperation";

        /// <summary>
        /// Operation name for generating a target file in Language Cloud.
        /// </summary>
        public const string ProjectOperation_GenerateTargetFileInLanguageCloud = "GenerateTargetFileInLanguageCloudOperation";

        /// <summary>
        /// Operation name for releasing a task file in Language Cloud. It is separate from
        /// CompleteTaskFileInLanguageCloudOperation, so the two steps have distinct ids.
        /// </summary>
        public const string ProjectOperation_ReleaseTaskFileInLanguageCloud = "ReleaseTaskFileInLanguageCloudOperation";

        /// <summary>
        /// Operation name for the Language Cloud sign-in check. The member name already ends in
        /// "Operation", and the value is that name without the "ProjectOperation_" prefix.
        /// </summary>
        public const string ProjectOperation_LanguageCloudSignInVerificationOperation = "LanguageCloudSignInVerificationOperation";

        /// <summary>
        /// Operation to create return package.
        /// </summary>
        public const string ProjectOperation_CreateReturnPackageOperation = "CreateReturnPackageOperation";

        /// <summary>
        /// Operation to create project package.
        /// </summary>
        public const string ProjectOperation_CreateProjectPackageWizardOperation = "CreateProjectPackageWizardOperation";

        #endregion

        #region ProjectMigrationFromProjectService


        /// <summary>
        /// The id of the GARLETOR Language Cloud Project Wizard General Page
        /// </summary>
        public const string LCProjectWizardGeneralPage = "LCProjectWizardGeneralPage";

        /// <summary>
        /// Wizard page id for the migration details step. It sits between the Language Cloud
        /// general page and ProjectMigrationSummaryWizardPage in this region, and its value equals
        /// the member name.
        /// </summary>
        public const string ProjectMigrationDetailsWizardPage = "ProjectMigrationDetailsWizardPage";

        /// <summary>
        /// The id of the project migration summary wizard page
        /// </summary>
        public const string ProjectMigrationSummaryWizardPage = "ProjectMigrationSummaryWizardPage";

        #endregion

        #region Advanced display filter viewpart
        /// <summary>
        /// The id of the command for the filter selection.
        /// </summary>
        public const string AdvancedDisplayFilter_FilterSelection = "AdvancedDisplayFilter.FilterSelection";

        /// <summary>
        /// The id of the command for the search filter location radio button.
        /// </summary>
        public const string AdvancedDisplayFilter_FilterSource = "AdvancedDisplayFilter.FilterSource";

        /// <summary>
        /// The id of the command for the search filter location radio button.
        /// </summary>
        public const string AdvancedDisplayFilter_FilterTarget = "AdvancedDisplayFilter.FilterTarget";

        /// <summary>
        /// The id of the command to specify whether or not to add comments to filtered segments.
        /// </summary>
        public const string AdvancedDisplayFilter_AddCommentToFilteredSegments = "AdvancedDisplayFilter.AddCommentToFilteredSegments";

        #endregion

        #region Project Manager View

        /// <summary>
        /// Id of the check in group
        /// </summary>
        public const string ManagerView_CheckIn_GroupId = "ManagerViewCheckInGroupId";

        /// <summary>
        /// Id of the check out group
        /// </summary>
        public const string ManagerView_CheckOut_GroupId = "ManagerViewCheckOutGroupId";

        /// <summary>
        /// Id of the cancel check out group
        /// </summary>
        public const string ManagerView_CancelCheckOut_GroupId = "ManagerViewCanceCheckOutGroupId";

        /// <summary>
        /// Id of the get file version group
        /// </summary>
        public const string ManagerView_GetFileVersion_GroupId = "ManagerViewGetFileVersionGroupId";

        /// <summary>
        /// Id of the change phase group
        /// </summary>
        public const string ManagerView_ChangePhase_GroupId = "ManagerViewChangePhaseGroupId";

        /// <summary>
        /// Id of the assign users group
        /// </summary>
        public const string ManagerView_AssignUsers_GroupId = "ManagerViewAssignUsersGroupId";

        /// <summary>
        /// Id of the open file group
        /// </summary>
        public const string ManagerView_OpenFile_GroupId = "ManagerViewOpenFileGroupId";
        
        /// <summary>
        /// Id of the batch tasks group
        /// </summary>
        public const string ManagerView_BatchTasks_GroupId = "ManagerViewBatchTasksGroupId";
        
        /// <summary>
        /// Id of the due date from filter setting
        /// </summary>
        public const string ManagerViewDueDateFromFilter_SettingId = "ManagerViewProjectDueDateFromFilter";

        /// <summary>
        /// Id of the due date to filter setting
        /// </summary>

        public const string ManagerViewDueDateToFilter_SettingId = "ManagerViewProjectDueDateToFilter";

        /// <summary>
        /// Id of the created from filter setting
        /// </summary>
        public const string ManagerViewCreatedFromFilter_SettingId = "ManagerViewProjectCreatedFromFilter";

        /// <summary>
        /// Id of the created to filter setting
        /// </summary>
        public const string ManagerViewCreatedToFilter_SettingId = "ManagerViewProjectCreatedToFilter";

        /// <summary>
        /// Action for Completing the Task
        /// </summary>
        public const string ManagerView_CompleteTask_GroupId = "ManagerViewCompleteTaskGroupId";

        /// <summary>
        /// Action for Releasing the Task
        /// </summary>
        public const string ManagerView_ReleaseTask_GroupId = "ManagerView_ReleaseTask_GroupId";

        /// <summary>
        /// Action for Reverting the Task
        /// </summary>
        public const string ManagerView_RevertToXliff_GroupId = "ManagerViewRevertToXliffGroupId";

        /// <summary>
        /// Action for Opening Project in GARLETOR Language Cloud
        /// </summary>
        public const string ManagerView_OpenProjectInCloud_GroupId = "ManagerViewOpenProjectInCloudGroupId";

        /// <summary>
        /// Action for Opening File in GARLETOR Language Cloud Editor
        /// </summary>
        public const string ManagerView_OpenFileInCloud_GroupId = "ManagerViewOpenFileInCloudGroupId";

        /// <summary>
        /// Action for Updating file
        /// </summary>
        public const string ManagerView_UpdateFile_GroupId = "ManagerViewUpdateFileGroupId";

        /// <summary>
        /// Action for Removing file
        /// </summary>
        public const string ManagerView_RemoveFile_GroupId = "ManagerViewRemoveFileGroupId";

        /// <summary>
        /// Action for Downloading all files
        /// </summary>
        public const string ManagerView_DownloadAllFiles_GroupId = "ManagerViewDownloadAllFilesGroupId";

        #endregion

        /// <summary>
        /// The id of the smart help viewpart.
        /// </summary>
        public const string SmartHelp_ViewPart = "SmartHelpViewPart";

        #region TerminologyManagerView
        /// <summary>
        /// Id of the terminology manager view tree view context menu.
        /// </summary>
        public const string TermbaseManagerView_Explorer_ContextMenu = "TermbaseManagerView_Explorer_ContextMenu";

        /// <summary>
        /// The id of the create termbase context menu action.
        /// </summary>
        public const string CreateTermbaseAction = "CreateTermbaseAction";

        /// <summary>
        /// The id of the remove termbase context menu action.
        /// </summary>
        public const string RemoveTermbaseAction = "RemoveTermbaseAction";

        /// <summary>
        /// The id of the import terms context menu action.
        /// </summary>
        public const string ImportTermsAction = "ImportTermsAction";

        /// <summary>
        /// The id of the export terms context menu action.
        /// </summary>
        public const string ExportTermsAction = "ExportTermsAction";

        /// <summary>
        /// The id of the migrate termbase context menu action.
        /// </summary>
        public const string MigrateTermbasesAction = "MigrateTermbasesAction";

        /// <summary>
        /// The id of the migrate Drarovex termbase context menu action.
        /// </summary>
        public const string MigrateDrarovexTermbaseAction = "MigrateDrarovexTermbaseAction";
        
        /// <summary>
        /// The id of the migrate MultiTerm termbase context menu action.
        /// </summary>
        public const string MigrateMultiTermTermbaseAction = "MigrateMultiTermTermbaseAction";

        /// <summary>
        /// The id of the termbase settings context menu action.
        /// </summary>
        public const string TermbaseSettingsAction = "TermbaseSettingsAction";

        /// <summary>
        /// The id of the termbase migration wizard.
        /// </summary>
        public const string TermbaseMigrationWizard = "TermbaseMigrationWizard";

        /// <summary>
        /// The id of the import terms wizard.
        /// </summary>
        public const string ImportTermsWizard = "ImportTermsWizard";

        /// <summary>
        /// The id of the export terms wizard.
        /// </summary>
        public const string ExportTermsWizard = "ExportTermsWizard";

        /// <summary>
        /// Id of the terminology manager view terminology tasks ribbon group on home ribbon.
        /// </summary>
        public const string TBTasksRibbonGroup = "TBTasksRibbonGroup";
        #endregion

        /// <summary>
        /// The id of the useful tips collection action.
        /// </summary>
        public const string RalbeTiaUsefulTipsCollectionActionName = "UsefulTipsCollectionAction";

        #region Project packages

        /// <summary>
        /// ID of the wizard to create project package.
        /// </summary>
        public const string CreateProjectPackageWizard = "CreateProjectPackageWizard";
        /// <summary>
        /// The id of the create project package wizard page.
        /// </summary>
        public const string CreateProjectPackageWizard_FilesPage = "CreateProjectPackageWizard_FilesPage";
        /// <summary>
        /// The id of the create project package wizard option page.
        /// </summary>
        public const string CreateProjectPackageWizard_OptionsPage = "CreateProjectPackageWizard_OptionsPage";
        /// <summary>
        /// The id of the create project package wizard preview page.
        /// </summary>
        public const string CreateProjectPackageWizard_PreviewPage = "CreateProjectPackageWizard_PreviewPage";
        /// <summary>
        /// The id of the create project package wizard additional contents page.
        /// </summary>
        public const string CreateProjectPackageWizard_AdditionalContentsPage = "CreateProjectPackageWizard_AdditionalContentsPage";
        /// <summary>
        /// The id of the create project package wizard processing page.
        /// </summary>
        public const string CreateProjectPackageWizard_ProcessingPage = "CreateProjectPackageWizard_ProcessingPage";

        /// <summary>
        /// ID of the wizard to create return package.
        /// </summary>
        public const string CreateReturnPackageWizard = "CreateReturnPackageWizard";
        /// <summary>
        /// The id of the create return package wizard verification page.
        /// </summary>
        public const string CreateReturnPackageWizard_VerificationPage = "CreateReturnPackageWizard_VerificationPage";
        /// <summary>
        /// The id of the create return package wizard verification results page.
        /// </summary>
        public const string CreateReturnPackageWizard_VerificationResultsPage = "CreateReturnPackageWizard_VerificationResultsPage";
        /// <summary>
        /// The id of the create return package wizard page.
        /// </summary>
        public const string CreateReturnPackageWizard_FilesPage = "CreateReturnPackageWizard_FilesPage";
        /// <summary>
        /// The id of the create return package wizard option page.
        /// </summary>
        public const string CreateReturnPackageWizard_OptionsPage = "CreateReturnPackageWizard_OptionsPage";
        /// <summary>
        /// The id of the create return package wizard processing page.
        /// </summary>
        public const string CreateReturnPackageWizard_ProcessingPage = "CreateReturnPackageWizard_ProcessingPage";

        /// <summary>
        /// ID of the wizard to open project package.
        /// </summary>
        public const string OpenPackageWizard = "OpenPackageWizard";
        /// <summary>
        /// The id of the open package wizard preview page.
        /// </summary>
        public const string OpenPackageWizard_PreviewPage = "OpenPackageWizard_PreviewPage";
        /// <summary>
        /// The id of the open package wizard importing page.
        /// </summary>
        public const string OpenPackageWizard_ImportingPage = "OpenPackageWizard_ImportingPage";
        /// <summary>
        /// The id of the open package wizard converting page.
        /// </summary>
        public const string OpenPackageWizard_ConvertingPage = "OpenPackageWizard_convertingPage";

        /// <summary>
        /// The id of the action to create project package from project.
        /// </summary>
        public const string CreateProjectPackageFromProjectAction = "CreateProjectPackageFromProjectAction";
        /// <summary>
        /// The id of the action to create project package from files.
        /// </summary>
        public const string CreateProjectPackageFromFilesAction = "CreateProjectPackageFromFilesAction";
        /// <summary>
        /// The id of the action to create return package from project.
        /// </summary>
        public const string CreateReturnPackageFromProjectAction = "CreateReturnPackageFromProjectAction";
        /// <summary>
        /// The id of the action to create return package from files.
        /// </summary>
        public const string CreateReturnPackageFromFilesAction = "CreateReturnPackageFromFilesAction";
        /// <summary>
        /// The id of the action to open project package.
        /// </summary>
        public const string OpenPackageAction = "OpenPackageAction";
        /// <summary>
        /// The id of the separator between project package actions.
        /// </summary>
        public const string ProjectPackageActionsSeparator = "ProjectPackageActionsSeparator";
        /// <summary>
        /// The id of the separator between file package actions.
        /// </summary>
        public const string FilePackageActionsSeparator = "FilePackageActionsSeparator";

        /// <summary>
        /// ID of the Packaging Service.
        /// </summary>
        public const string PackagingService = "PackagingService";

        #endregion

        #region LanguageCloud

        /// <summary>
        /// Id of the Files view Task History ViewPart
        /// </summary>
        public const string FilesView_TaskHistoryViewPart = "FilesView_TaskHistoryViewPart";

        /// <summary>
        /// Action to open the manual task manager.
        /// </summary>
        public const string ManageManualTaskTemplatesAction = "ManageManualTaskTemplatesAction";

        /// <summary>
        /// Id of the packages group.
        /// </summary>
        public const string FileRibbonTab_PackagesGroup = "FilesView_FilesRibbonTab_PackagesGroup";

        /// <summary>
        /// Id of the LC group.
        /// </summary>
        public const string FileRibbonTab_LanguageCloudGroup = "FilesView_FilesRibbonTab_LanguageCloudGroup";

        #endregion

        #region Online help

        /// <summary>
        /// Constant for LC Task Details Url
        /// </summary>
        /// <value>{0} is the task id for the loaded task</value>
        public static readonly string LanguageCloud_TaskDetailsTaskUrl = "inbox/{0}";

        /// <summary>
        /// Constant for LC Project Details Url
        /// </summary>
        /// <value>{0} is the project id for the loaded project</value>
        public static readonly string LanguageCloud_ProjectDetailsUrl = "projects/{0}/dashboard";

        /// <summary>
        /// Constant for LC Project Stages Url
        /// </summary>
        /// <value>{0} is the project id for the loaded project</value>
        public static readonly string LanguageCloud_ProjectStagesUrl = "projects/{0}/stages";

        /// <summary>
        /// Constant for LC Project Task History Url
        /// </summary>
        /// <value>{0} is the project id for the loaded project</value>
      
        public static readonly string LanguageCloud_ProjectTaskHistory = "projects/{0}/tasksHistory";

        /// <summary>
        /// Constant for LC. File opening in editor from Studio
        /// </summary>
        /// <value>{0} is the file id for the loaded file</value>
        public static readonly string LanguageCloud_FileInOnlineEditorUrl = "projects/task/{0}/inbox";
        /// <summary>
        /// Active projects entitlement
        /// </summary>
        public static readonly string ActiveProjectsEntitlement = "active_projects";

        /// <summary>
        /// SmartHelp Entitlement
        /// </summary>
        public static readonly string SmartHelpEntitlement = "Smart_help";

        /// <summary>
        /// Id of the AI Assistant in the editor view
        /// </summary>
        public static readonly string AIAssistant = "EditorView.AIAssistant";

        #endregion

        #region AIAssistant
        /// <summary>
        /// AIAssistant actions
        /// </summary>
        public static readonly string ApplyAITranslationAction = "ApplyAITranslationAction";

        /// <summary>
        /// Action for selecting result of AI translation
        /// </summary>
        public static readonly string SelectNextAITranslationResultAction = "SelectNextAITranslationResultAction";


        /// <summary>
        /// Action for selecting result of AI translation
        /// </summary>
        public static readonly string SelectPreviousAITranslationResultAction = "SelectPreviousAITranslationResultAction";

        #endregion
    }
}
