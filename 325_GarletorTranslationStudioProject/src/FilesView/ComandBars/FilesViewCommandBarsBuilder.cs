using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.ComandBars
{
  /// <summary>
  /// Builds the Files view ribbon groups and folder context menu from action ids; each id string
  /// has to match a registered action.
  /// </summary>
  internal class FilesViewCommandBarsBuilder : IFilesViewCommandBarsBuilder
  {
    #region Private Data Members
    
    private readonly IMessageService _messageService;
    private readonly IEventAggregator _eventAggregator;
    private readonly IInternalUIFactory _internalUIFactory;
    private readonly IEditorService _editorService;
    private readonly IFileActionsBuildersRepository _fileActionsBuildersRepository;
    private readonly IProjectManagementService _projectManagementService;
    private readonly IWizardBuilderFactory _wizardBuilderFactory;
    private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;
    private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
    private readonly IApplicationDispatcher _dispatcher;
    private readonly ILoggerFactory _loggerFactory;
    private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;

    #endregion


    #region Constructors

    public FilesViewCommandBarsBuilder(
      IMessageService messageService, 
      IEventAggregator eventAggregator,
      IInternalUIFactory internalUIFactory,
      IEditorService editorService,
      IFileActionsBuildersRepository fileActionsBuildersRepository,
      IProjectManagementService projectManagementService,
      IWizardBuilderFactory wizardBuilderFactory,
      IBatchProcessingWizardDataBuilder wizardDataBuilder,
      IOpenFileExecuterFactory openFileExecuterFactory,
      IApplicationDispatcher dispatcher,
      ILoggerFactory loggerFactory,
      IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
    {
      _messageService = messageService;
      _eventAggregator = eventAggregator;
      _internalUIFactory = internalUIFactory;
      _editorService = editorService;
      _fileActionsBuildersRepository = fileActionsBuildersRepository;
      _projectManagementService = projectManagementService;
      _wizardBuilderFactory = wizardBuilderFactory;
      _wizardDataBuilder = wizardDataBuilder;
      _openFileExecuterFactory = openFileExecuterFactory;
      _dispatcher = dispatcher;
      _loggerFactory = loggerFactory;
      _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
    }

    #endregion


    #region Public Methods

    public IContextMenu BuildFolderContextMenu(ICommandBars commandBar, IStudioWindow studioWindow)
    {
      // The folder tree menu offers the add-files menu first, then the folder actions.
      IContextMenu menu = commandBar.CreateContextMenu("FilesView_FolderTreeViewPart_ContextMenu");
      // The same id serves as both menu id and default action, so clicking the menu itself runs
      // quick add.
      ICommandBarActionMenu addFileMenu = GetAddFilesMenu(studioWindow, "FilesView_FileListViewPart_QuickAddFileAction", 
        "FilesView_FileListViewPart_QuickAddFileAction");
      menu.Add(addFileMenu);
      menu.Add("FilesView_FileListViewPart_AddFolderAction");
      menu.Add("FilesView_FileListViewPart_AddNewFolderAction");
      menu.Add("FilesView_FileListViewPart_RemoveFolderAction");

      return menu;
    }

    /// <summary>
    /// Shared by the folder context menu and the ribbon so both offer the same three add-file
    /// choices.
    /// </summary>
    private ICommandBarActionMenu GetAddFilesMenu(IStudioWindow studioWindow, string id, string actionId)
		{
			var addFilesMenu = _internalUIFactory.CreateCommandBarActionMenu(studioWindow, id, actionId,
        new string[] { "FilesView_FileListViewPart_QuickAddFileAction",
          "FilesView_FileListViewPart_AddFileAction", "FilesView_FileListViewPart_AddReferenceFileAction" });
      addFilesMenu.Text = StringResources.AddFilesMenu;
      return addFilesMenu;
    }

		/// <summary>
		/// The groups are added in call order, which sets their order on the tab; Bookmarks is the
		/// exception and is placed by id.
		/// </summary>
		public void PopulateHomeRibbon(IStudioWindow studioWindow, IRibbon ribbon, 
			ICommandBarComboBox fileListControlUIStateCollectionComboBox)
    {
      // The Home tab has to exist already; nothing here creates it, and a missing tab would fail
      // on the next line.
      IRibbonTab fileRibbonTab = ribbon.FindRibbonTabByPath("TranslationStudio.HomeRibbon");
      // Adds to an existing configuration group rather than creating a new one.
      CreateConfigurationRibbonTab(fileRibbonTab);
      CreateOpenGroup(fileRibbonTab, studioWindow);
      CreateFileActionsGroup(fileRibbonTab, studioWindow);
      CreateGroupShareGroup(fileRibbonTab, studioWindow);
      CreateLanguageCloudGroup(fileRibbonTab, studioWindow);
      // Runs before the View group is added, yet it inserts after the group id
      // "TranslationStudio.File.View", so its place depends on how InsertAfter treats an id not
      // yet on the tab.
      CreateBookmarkGroup(studioWindow, fileRibbonTab);
      // The packages group is added with no actions here.
      fileRibbonTab.Add(_internalUIFactory.CreateRibbonGroup(studioWindow, "FilesView_FilesRibbonTab_PackagesGroup", StringResources.FileRibbonTab_PackagesGroup));
#if OTHER_FILE_LIST_LAYOUTS_VERSION
      CreateViewGroup(fileRibbonTab, fileListControlUIStateCollectionComboBox, studioWindow);
#endif
    }

    private void CreateBookmarkGroup(IStudioWindow studioWindow, IRibbonTab fileRibbonTab)
    {
      IRibbonGroup bookmarkRibbonGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "Plugin.BookmarksFilesRibbonGroup", StringResources.Bookmarks_Name);
      bookmarkRibbonGroup.Add("Plugin.Bookmarks.GotoLastSegmentAnywhereAction");
      bookmarkRibbonGroup.Add("Plugin.Bookmarks.GotoLastSegmentInCurrentProjectAction");
      bookmarkRibbonGroup.Add("Plugin.Bookmarks.ConfigureBookmarksAction");
      bookmarkRibbonGroup.Add("Plugin.Bookmarks.ViewBookmarksAction");
      // Inserted relative to the View group id, not appended, unlike the other groups.
      fileRibbonTab.InsertAfter("TranslationStudio.File.View", bookmarkRibbonGroup);
    }

    private void CreateConfigurationRibbonTab(IRibbonTab fileRibbonTab)
    {
      // The group is looked up by path and assumed present; a null result would throw on Add.
      IRibbonGroup configurationRibbonGroup = fileRibbonTab.FindRibbonGroupByPath("configurationRibbonGroup");
      configurationRibbonGroup.Add("ProjectSettingsAction");
    }

    private void CreateLanguageCloudGroup(IRibbonTab fileRibbonTab, IStudioWindow window)
    {
      IRibbonGroup languageCloudGroup = _internalUIFactory.CreateRibbonGroup(window, "FilesView_FilesRibbonTab_LanguageCloudGroup", StringResources.FileRibbonTab_LanguageCloudGroup);

      languageCloudGroup.Add(languageCloudGroup.CreateCommandBarAction("FilesView_FolderTreeViewPart_CompleteLCTaskAction"));
      languageCloudGroup.Add(languageCloudGroup.CreateCommandBarAction("FilesView_FolderTreeViewPart_ReleaseLCTaskAction"));
      languageCloudGroup.Add(languageCloudGroup.CreateCommandBarAction("FilesView_FileListViewPart_DownloadAllFilesAction"));
      languageCloudGroup.Add(languageCloudGroup.CreateCommandBarAction("OpenProjectInCloudActionFromFilesView"));
      languageCloudGroup.Add(languageCloudGroup.CreateCommandBarAction("FilesView_FileListViewPart_OpenDocumentInOnlineEditorAction"));
      languageCloudGroup.Add(languageCloudGroup.CreateCommandBarAction("RefreshFilesListAction"));
      fileRibbonTab.Add(languageCloudGroup);
    }

    private void CreateViewGroup(IRibbonTab fileRibbonTab, ICommandBarComboBox fileListControlUIStateCollectionComboBox, IStudioWindow window)
    {
			// This id is what the Bookmarks group is positioned against; renaming it changes where
			// Bookmarks ends up.
			IRibbonGroup viewRibbonGroup = _internalUIFactory.CreateRibbonGroup(window, "TranslationStudio.File.View", StringResources.HomeRibbonTab_ViewGroup);
      // The combo box is passed in by the caller, so its state collection is owned outside this
      // builder.
      viewRibbonGroup.Add(fileListControlUIStateCollectionComboBox);
      fileRibbonTab.Add(viewRibbonGroup);
    }

    private void CreateGroupShareGroup(IRibbonTab fileRibbonTab, IStudioWindow studioWindow)
    {
      IRibbonGroup groupShareGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "TranslationStudio.File.GroupShare", StringResources.FileRibbonTab_GroupShareGroup);

      groupShareGroup.Add(groupShareGroup.CreateCommandBarAction("ProjectServer.CheckInAction"));
      groupShareGroup.Add(groupShareGroup.CreateCommandBarAction("ProjectServer.ForceCheckInAction"));
      groupShareGroup.Add(groupShareGroup.CreateCommandBarAction("ProjectServer.CheckOutAction"));
      groupShareGroup.Add(groupShareGroup.CreateCommandBarAction("ProjectServer.CancelCheckOutAction"));
      groupShareGroup.Add(groupShareGroup.CreateCommandBarAction("ProjectServer.UndoCheckOutAction"));

      // Split menu whose main action gets the latest version, with getting a specific version as
      // the secondary choice.
      ICommandBarActionMenu getLastestVersionMenu = _internalUIFactory.CreateCommandBarActionMenu(studioWindow,
        "ProjectServer.GetLatestVersionAction", new string[] { "ProjectServer.GetLatestVersionAction",
        "ProjectServer.GetSpecificVersionAction" });
			IMenu menuChangeFilePhase = _internalUIFactory.CreateMenu(studioWindow, "FileRibbonTab_ChangeFilePhaseMenu", StringResources.ChangePhaseMenu_Name);
			menuChangeFilePhase.Description = StringResources.ChangePhaseMenu_Description;
			// PhaseMenu builds its entries through the change-phase builder and exposes the result
			// through Menu.
			PhaseMenu changeFilePhaseMenu = new PhaseMenu(menuChangeFilePhase,
        _fileActionsBuildersRepository.GetChangePhaseActionBuilder(), ImageResources.ChangePhase, studioWindow,
				_eventAggregator, _projectServerCommuteClientFactory);

			IMenu menuAssignPhase = _internalUIFactory.CreateMenu(studioWindow, "FileRibbonTab_AssignFileMenu", StringResources.AssignFileMenu_Name);
			menuAssignPhase.Description = StringResources.AssignFileMenu_Description;
			// The same PhaseMenu type is used with the assign-file builder, so both menus share
			// construction and event wiring.
			PhaseMenu assignFilePhaseMenu = new PhaseMenu(menuAssignPhase,
        _fileActionsBuildersRepository.GetAssignFileActionBuilder(), ImageResources.AssignFile, studioWindow,
				_eventAggregator, _projectServerCommuteClientFactory);

      // The version, change-phase and assign menus come after the five check-in and check-out
      // actions.
      groupShareGroup.AddRange(new ICommandBarItem[] {getLastestVersionMenu,
        changeFilePhaseMenu.Menu, assignFilePhaseMenu.Menu });

      fileRibbonTab.Add(groupShareGroup);
    }

    private void CreateFileActionsGroup(IRibbonTab fileRibbonTab, IStudioWindow studioWindow)
    {
      IRibbonGroup fileActionsGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "TranslationStudio.HomeRibbonTab.FilesView.File.FileActions",
        StringResources.FileRibbonTab_FileActionsRibbonGroup);
      // The menu starts with no actions; FilesBatchProcessingMenu fills it.
      CommandBarMenuProperties menuProperties = new CommandBarMenuProperties()
      {
        Id = "FileRibbonTab_BatchProcessingMenu",
        Text = StringResources.FilesBatchProcessingMenu_Name,
        TooTip = StringResources.ProjectBatchProcessingMenu_Description,
        Size = ActionSize.Large,
        Actions = new string[0],
        Icon = ImageResources.BatchProcessing,
      };      
      ICommandBarMenu batchProcessing = _internalUIFactory.CreateCommandBarMenu(studioWindow, menuProperties);      
      // A new wizard builder is created for each batch menu built, not shared.
      FilesBatchProcessingMenu batchProcessingMenu = new FilesBatchProcessingMenu(batchProcessing, studioWindow, 
				_messageService, _eventAggregator, _internalUIFactory, _editorService, _projectManagementService, _wizardDataBuilder, 
        _wizardBuilderFactory.CreateBuilder(), _openFileExecuterFactory, _dispatcher, _loggerFactory);

      ICommandBarActionMenu addFilesMenu = GetAddFilesMenu(studioWindow, "FilesView_FileListViewPart_AddFileRibbonActionMenu", 
        "FilesView_FileListViewPart_QuickAddFileAction");   
      // This array order is the order shown in the group, with batch processing first as the large
      // item.
      fileActionsGroup.AddRange(new ICommandBarItem[] {batchProcessingMenu.Menu,
        fileActionsGroup.CreateCommandBarAction("OpenContainingFolderAction"),
        fileActionsGroup.CreateCommandBarAction("FilesView_FileListViewPart_OpenFileExternally"),
				fileActionsGroup.CreateCommandBarAction("FilesView_FileListViewPart_OpenFileWith"),
        addFilesMenu, fileActionsGroup.CreateCommandBarAction("FilesView_FileListViewPart_AddFolderAction"), fileActionsGroup.CreateCommandBarAction("FilesView_FileListViewPart_AddNewFolderAction"),
        fileActionsGroup.CreateCommandBarAction("FilesView_FileListViewPart_RemoveFilesAction"),
        fileActionsGroup.CreateCommandBarAction("FilesView_FileListViewPart_ChangeFileUsageAction"),
        fileActionsGroup.CreateCommandBarAction("RevertToXliffAction")});
      fileRibbonTab.Add(fileActionsGroup);
    }

    private void CreateOpenGroup(IRibbonTab fileRibbonTab, IStudioWindow studioWindow)
    {
      IRibbonGroup openGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "TranslationStudio.FileRibbon.Open", StringResources.FileRibbonTab_OpenGroup);     
      openGroup.Add("OpenForTranslationAction");
      openGroup.Add("OpenForReviewAction");
      openGroup.Add("OpenForSignOffAction");
		  
			fileRibbonTab.Add(openGroup);
    }

    #endregion
  }
}
