/*
 * Holds the fixed identifier strings used for services, views, view parts, menus, actions,
 * toolbars, controls, command-line switches, option settings, ribbon groups and file types, plus a
 * few default option values. It derives from StudioConstants, so the inherited members can also be
 * reached through this class name. Nearly every value is a dotted string starting with
 * MultiTerm.Studio. and ending with the member name, but several differ, so code that compares
 * identifiers must use the constant rather than rebuild the string from the name. Because these
 * are public const fields, C# copies their values into every assembly that uses them, so changing
 * a value requires rebuilding those assemblies.
 */
using System.Drawing;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.MultiTerm.Studio.Common
{
	public class MultiTermStudioConstants : StudioConstants
	{
		//------------------------------------------------------------------------
		//
		//	Service Constants
		//
		//------------------------------------------------------------------------

		public const string TermService = "MultiTerm.Studio.TermService";
		/// <summary>
		/// Five service identifiers are declared here. MultiTermServices exposes these same five,
		/// plus action and server connection services, and fetches all of them by interface type
		/// rather than by these strings.
		/// </summary>
		public const string TermbaseService = "MultiTerm.Studio.TermbaseService";
		public const string SettingsService = "MultiTerm.Studio.SettingsService";
		public const string CatalogueService = "MultiTerm.Studio.CatalogueService";		
		public const string AdministratorService = "MultiTerm.Studio.AdministratorService";

		//------------------------------------------------------------------------
		//
		//	View Constants
		//
		//------------------------------------------------------------------------

		public const string EditorView = "MultiTerm.Studio.EditorView";
		/// <summary>
		/// Each view part identifier below carries a Catalogue or Administrator prefix that matches
		/// one of these views, or no such prefix, as with the termbases, hitlist and browse parts.
		/// </summary>
		public const string CatalogueView = "MultiTerm.Studio.CatalogueView";
		public const string AdministratorView = "MultiTerm.Studio.AdministratorView";

		public const string TermbasesViewPart = "MultiTerm.Studio.TermbasesViewPart";
		public const string HitlistViewPart = "MultiTerm.Studio.HitlistViewPart";
		public const string BrowseViewPart = "MultiTerm.Studio.BrowseViewPart";
		public const string CatalogueTreeViewPart = "MultiTerm.Studio.CatalogueTreeViewPart";
		public const string CatalogueListViewPart = "MultiTerm.Studio.CatalogueListViewPart";
		public const string AdministratorTreeViewPart = "MultiTerm.Studio.AdministratorTreeViewPart";
		public const string AdministratorListViewPart = "MultiTerm.Studio.AdministratorListViewPart";

		//------------------------------------------------------------------------
		//
		//	Menu Constants
		//
		//------------------------------------------------------------------------

		public const string ApplicationMenu = "MultiTerm.Studio.ApplicationMenu";
		/// <summary>
		/// The value drops the ApplicationMenu part of the member name, so the string is
		/// MultiTerm.Studio.ExitSeparator.
		/// </summary>
		public const string ApplicationMenu_ExitSeparator = "MultiTerm.Studio.ExitSeparator";
		public const string TermbaseMenu = "MultiTerm.Studio.TermbaseMenu";
		/// <summary>
		/// TermbaseMenu1 differs from TermbaseMenu only by its trailing digit, in both the member
		/// name and the value.
		/// </summary>
		public const string TermbaseMenu1 = "MultiTerm.Studio.TermbaseMenu1";
		public const string EditMenu = "MultiTerm.Studio.EditMenu";
		public const string SearchMenu = "MultiTerm.Studio.SearchMenu";
		public const string NavigationMenu = "MultiTerm.Studio.NavigationMenu";
		/// <summary>
		/// The search mode and search order menus share their Search and Order prefixes with the
		/// fuzzy, normal and full-text search actions and the hierarchical, sequential and parallel
		/// order actions further down.
		/// </summary>
		public const string SearchModeMenu = "MultiTerm.Studio.SearchModeMenu";
		public const string SearchOrderMenu = "MultiTerm.Studio.SearchOrderMenu";
		public const string TermbasesContextMenu = "MultiTerm.Studio.TermbasesContextMenu";
		public const string HitlistContextMenu = "MultiTerm.Studio.HitlistContextMenu";
		public const string BrowseContextMenu = "MultiTerm.Studio.BrowseContextMenu";
		public const string TermContextMenu = "MultiTerm.Studio.TermContextMenu";
		public const string CatalogueContextMenu = "MultiTerm.Studio.CatalogueContextMenu";
		public const string CatalogueTreeContextMenu = "MultiTerm.Studio.CatalogueTreeContextMenu";
		public const string ActionsRibbon = "MultiTerm.Studio.ActionsRibbon";
		/// <summary>
		/// The value spells Catalog where the member name spells Catalogue. Text-based matching
		/// must use the value; the administrator ribbon group names below also use the Catalog
		/// spelling.
		/// </summary>
		public const string CatalogueTermbaseMenu = "MultiTerm.Studio.CatalogTermbaseMenu";
		public const string AdministratorListContextMenu = "MultiTerm.Studio.AdministratorListContextMenu";
		public const string AdministratorTreeContextMenu = "MultiTerm.Studio.AdministratorTreeContextMenu";

		//------------------------------------------------------------------------
		//
		//	Action Constants
		//
		//------------------------------------------------------------------------

		public const string TermbaseOpenAction = "MultiTerm.Studio.TermbaseOpenAction";
		public const string TermbaseDeleteAction = "MultiTerm.Studio.TermbaseDeleteAction";
		public const string TermbaseCreateAction = "MultiTerm.Studio.TermbaseCreateAction";
		public const string TermbaseExportAction = "MultiTerm.Studio.TermbaseExportAction";
		public const string TermbaseImportAction = "MultiTerm.Studio.TermbaseImportAction";
		public const string ReorganiseAction = "MultiTerm.Studio.ReorganiseAction";
		public const string SetupServersAction = "MultiTerm.Studio.SetupServersAction";
		public const string ImportSettingsTemplateAction = "MultiTerm.Studio.ImportSettingsTemplateAction";
		public const string ExportSettingsTemplateAction = "MultiTerm.Studio.ExportSettingsTemplateAction";
		public const string SwapLanguageAction = "MultiTerm.Studio.SwapLanguageAction";		
		/// <summary>
		/// ZoomPlusAction and ZoomMinusAction have their own values, distinct from
		/// ZoomPlusActionView and ZoomMinusActionView, so each pair is a separate identifier.
		/// </summary>
		public const string ZoomPlusAction = "MultiTerm.Studio.ZoomPlusAction";
		public const string ZoomMinusAction = "MultiTerm.Studio.ZoomMinusAction";
		public const string ZoomPlusActionView = "MultiTerm.Studio.ZoomPlusActionView";
		public const string ZoomMinusActionView = "MultiTerm.Studio.ZoomMinusActionView";
		public const string FilterModeAction = "MultiTerm.Studio.FilterModeAction";
		/// <summary>
		/// There is one action per search mode choice here and one per order choice below, followed
		/// by SearchTargetRequiredAction, whose name matches the TargetRequired flag kept in
		/// ApplicationStatus.
		/// </summary>
		public const string SearchFuzzyAction = "MultiTerm.Studio.SearchFuzzyAction";
		public const string SearchNormalAction = "MultiTerm.Studio.SearchNormalAction";
		public const string SearchFulltextAction = "MultiTerm.Studio.SearchFulltextAction";
		public const string OrderHierarchicalAction = "MultiTerm.Studio.OrderHierarchicalAction";
		public const string OrderSequentialAction = "MultiTerm.Studio.OrderSequentialAction";
		public const string OrderParallelAction = "MultiTerm.Studio.OrderParallelAction";
		public const string SearchTargetRequiredAction = "MultiTerm.Studio.SearchTargetRequiredAction";
		public const string SearchNextAction = "MultiTerm.Studio.SearchNextAction";
		public const string SearchPreviousAction = "MultiTerm.Studio.SearchPreviousAction";
		public const string SearchDuplicatesAction = "MultiTerm.Studio.SearchDuplicatesAction";
		public const string SearchIncompleteAction = "MultiTerm.Studio.SearchIncompleteAction";
		public const string GotoSearchAction = "MultiTerm.Studio.GotoSearchAction";
		public const string SearchTextAction = "MultiTerm.Studio.SearchTextAction";
		/// <summary>
		/// Although it sits among the actions, both the name and the value call this a menu.
		/// </summary>
		public const string AdvancedSearchMenu = "MultiTerm.Studio.AdvancedSearchMenu";
		public const string PreviousFilteredAction = "MultiTerm.Studio.PreviousFilteredAction";
		public const string NextFilteredAction = "MultiTerm.Studio.NextFilteredAction";
		public const string PreviousEntryAction = "MultiTerm.Studio.PreviousEntryAction";
		public const string NextEntryAction = "MultiTerm.Studio.NextEntryAction";
		public const string PreviousTabAction = "MultiTerm.Studio.PreviousTabAction";
		public const string NextTabAction = "MultiTerm.Studio.NextTabAction";
		public const string GotoEntryAction = "MultiTerm.Studio.GotoEntryAction";
		public const string CloseCurrentTabAction = "MultiTerm.Studio.CloseCurrentTabAction";
		public const string CloseAllTabsAction = "MultiTerm.Studio.CloseAllTabsAction";
		public const string PreviousTermAction = "MultiTerm.Studio.PreviousTermAction";
		public const string NextTermAction = "MultiTerm.Studio.NextTermAction";
		/// <summary>
		/// EditStartAction, EditAddCopyAction and EditDeleteAction use the shorter MultiTerm.
		/// prefix without Studio, unlike the other edit actions around them. Keep these exact
		/// values when matching or registering them.
		/// </summary>
		public const string EditStartAction = "MultiTerm.EditStartAction";
		public const string EditAddAction = "MultiTerm.Studio.EditAddAction";
		public const string EditAddCopyAction = "MultiTerm.EditAddCopyAction";
		public const string EditCancelAction = "MultiTerm.Studio.EditCancelAction";
		public const string EditSaveAction = "MultiTerm.Studio.EditSaveAction";
		public const string EditMergeAction = "MultiTerm.Studio.EditMergeAction";
		public const string EditDeleteAction = "MultiTerm.EditDeleteAction";
		public const string EditInputModelAction = "MultiTerm.Studio.EditInputModelAction";
		public const string EditCutAction = "MultiTerm.Studio.EditCutAction";
		public const string EditCopyAction = "MultiTerm.Studio.EditCopyAction";
		public const string EditPasteAction = "MultiTerm.Studio.EditPasteAction";
		public const string EditCopyFieldAction = "MultiTerm.Studio.EditCopyFieldAction";
        /// <summary>
        /// Export, print, batch edit and batch delete follow the edit actions and use the usual
        /// MultiTerm.Studio. prefix.
        /// </summary>
        public const string ExportEntryAction = "MultiTerm.Studio.ExportEntryAction";
		public const string PrintEntryAction = "MultiTerm.Studio.PrintEntryAction";
        public const string BatchEditAction = "MultiTerm.Studio.BatchEditAction";
        public const string BatchDeleteAction = "MultiTerm.Studio.BatchDeleteAction";
		public const string TermbaseSetActiveAction = "MultiTerm.Studio.TermbaseSetActiveAction";
		public const string TermbaseCloseAction = "MultiTerm.Studio.TermbaseCloseAction";
		public const string TermbaseEnableAction = "MultiTerm.Studio.TermbaseEnableAction";
		public const string TermbaseDisableAction = "MultiTerm.Studio.TermbaseDisableAction";
		public const string SetupHitlistAction = "MultiTerm.Studio.SetupHitlistAction";
		/// <summary>
		/// Delayed quick search has two separate identifiers, one to enable it and one to disable
		/// it, rather than a single toggle.
		/// </summary>
		public const string DelayedQuicksearchEnableAction = "MultiTerm.Studio.DelayedQuicksearchEnableAction";
		public const string DelayedQuicksearchDisableAction = "MultiTerm.Studio.DelayedQuicksearchDisableAction";
		public const string CatalogueActivateAction = "MultiTerm.Studio.CatalogueActivateAction";
		public const string CatalogueAddAction = "MultiTerm.Studio.CatalogueAddAction";
        public const string CatalogueCopyAction = "MultiTerm.Studio.CatalogueCopyAction";
		public const string CatalogueEditAction = "MultiTerm.Studio.CatalogueEditAction";
		public const string CatalogueUpdateAction = "MultiTerm.Studio.CatalogueUpdateAction";
		public const string CatalogueDeleteAction = "MultiTerm.Studio.CatalogueDeleteAction";
		public const string CatalogueLoadAction = "MultiTerm.Studio.CatalogueLoadAction";
		public const string CatalogueSaveAction = "MultiTerm.Studio.CatalogueSaveAction";
		public const string CatalogueProcessAction = "MultiTerm.Studio.CatalogueProcessAction";
		public const string CatalogueTermbaseCreateAction = "MultiTerm.Studio.CatalogueTermbaseCreateAction";
		public const string CatalogueTermbaseDeleteAction = "MultiTerm.Studio.CatalogueTermbaseDeleteAction";
		public const string CatalogueTermbaseLoadAction = "MultiTerm.Studio.CatalogueTermbaseLoadAction";
		public const string CatalogueTermbaseCloseAction = "MultiTerm.Studio.CatalogueTermbaseCloseAction";
		public const string CatalogueReorganiseAction = "MultiTerm.Studio.CatalogueReorganiseAction";
		public const string CatalogueSwapLanguagesAction = "MultiTerm.Studio.CatalogueSwapLanguagesAction";
		/// <summary>
		/// These three are not action identifiers, although they sit in this section: a catalogue
		/// object type name, the bare word Termbase, and a file extension. Like the template
		/// extension at the end of the class, the extension has no leading dot, so any code that
		/// builds a file name or filter from it must add the dot itself.
		/// </summary>
		public const string CatalogueTermbaseObject = "TermbaseCatalogueObject";
		public const string CatalogueTermbase = "Termbase";
		public const string CatalogueTermbaseExtension = "sdltb";
		/// <summary>
		/// All administrator action values share the MultiTerm.Studio.Administrator prefix,
		/// starting with paired login/logout and load/save actions.
		/// </summary>
		public const string AdministratorLoginAction = "MultiTerm.Studio.AdministratorLoginAction";
		public const string AdministratorLogoutAction = "MultiTerm.Studio.AdministratorLogoutAction";
		public const string AdministratorLoadAction = "MultiTerm.Studio.AdministratorLoadAction";
		public const string AdministratorSaveAction = "MultiTerm.Studio.AdministratorSaveAction";
		public const string AdministratorCopyAction = "MultiTerm.Studio.AdministratorCopyAction";
		public const string AdministratorEditAction = "MultiTerm.Studio.AdministratorEditAction";
		public const string AdministratorProcessAction = "MultiTerm.Studio.AdministratorProcessAction";
		public const string AdministratorUpdateAction = "MultiTerm.Studio.AdministratorUpdateAction";
		public const string AdministratorAddCreateAction = "MultiTerm.Studio.AdministratorAddCreateAction";
		public const string AdministratorRemoveAction = "MultiTerm.Studio.AdministratorRemoveAction";
		public const string AdministratorStartAction = "MultiTerm.Studio.AdministratorStartAction";
		public const string AdministratorStopAction = "MultiTerm.Studio.AdministratorStopAction";
		public const string AdministratorReorganiseAction = "MultiTerm.Studio.AdministratorReorganiseAction";
		public const string AdministratorEditEntryClassesAction = "MultiTerm.Studio.AdministratorEditEntryClassesAction";
		public const string AdministratorBreakLockedEntriesAction = "MultiTerm.Studio.AdministratorBreakLockedEntriesAction";
		public const string AdministratorViewSearchStatisticsAction = "MultiTerm.Studio.AdministratorViewSearchStatisticsAction";
		public const string AdministratorGenerateReportAction = "MultiTerm.Studio.AdministratorGenerateReportAction";

		//------------------------------------------------------------------------
		//
		//	Toolbar Constants
		//
		//------------------------------------------------------------------------

		public const string EditToolbar = "MultiTerm.Studio.EditToolbar";
		/// <summary>
		/// Toolbar identifiers follow the usual prefix. The two catalogue toolbars are the only
		/// ones tied to a view area by name.
		/// </summary>
		public const string SearchToolbar = "MultiTerm.Studio.SearchToolbar";
 		public const string DisplayToolbar = "MultiTerm.Studio.DisplayToolbar";
		public const string NavigationToolbar = "MultiTerm.Studio.NavigationToolbar";
		public const string ProfileToolbar = "MultiTerm.Studio.ProfileToolbar";
		public const string ActionsToolbar = "MultiTerm.Studio.ActionsToolbar";
		public const string CatalogueTermbaseToolbar = "MultiTerm.Studio.CatalogueTermbaseToolbar";
		public const string CatalogueLanguagesToolbar = "MultiTerm.Studio.CatalogueLanguagesToolbar";

		//------------------------------------------------------------------------
		//
		//	Content constants
		//
		//------------------------------------------------------------------------

		public const string CommandBarSeparator = "MultiTerm.Studio.CommandBarSeparator";
		/// <summary>
		/// CommandBarSeparator is listed with the control identifiers and shares their prefix,
		/// although it names a separator rather than a control.
		/// </summary>
		public const string SourceLanguageControl = "MultiTerm.Studio.SourceLanguageControl";
		public const string TargetLanguageControl = "MultiTerm.Studio.TargetLanguageControl";
		public const string SearchControl = "MultiTerm.Studio.SearchControl";
		public const string LayoutControl = "MultiTerm.Studio.LayoutControl";
		public const string FilterControl = "MultiTerm.Studio.FilterControl";
		public const string InputModelControl = "MultiTerm.Studio.InputModelControl";
		public const string ZoomControl = "MultiTerm.Studio.ZoomControl";		

		//------------------------------------------------------------------------
		//
		//	CommandLineProcessor Constants
		//
		//------------------------------------------------------------------------

		public const string OpenTermbaseCommandLineProcessorId = "MultiTerm.Studio.OpenTermbaseCommandLineProcessor";
		/// <summary>
		/// Each switch of the open-termbase processor has a short form and a long alias: tb or
		/// termbase, e or entry, t or term, si or sourceIndex, and ti or targetIndex. The switch
		/// strings carry no leading dash or slash.
		/// </summary>
		public const string OpenTermbaseCommandLineTermbaseSwitch = "tb";
		public const string OpenTermbaseCommandLineTermbaseSwitchAlias = "termbase";
		public const string OpenTermbaseCommandLineEntrySwitch = "e";
		public const string OpenTermbaseCommandLineEntrySwitchAlias = "entry";
		public const string OpenTermbaseCommandLineTermSwitch = "t";
		public const string OpenTermbaseCommandLineTermSwitchAlias = "term";
		public const string OpenTermbaseCommandLineSourceIndexSwitch = "si";
		public const string OpenTermbaseCommandLineSourceIndexSwitchAlias = "sourceIndex";
		public const string OpenTermbaseCommandLineTargetIndexSwitch = "ti";
		public const string OpenTermbaseCommandLineTargetIndexSwitchAlias = "targetIndex";
		/// <summary>
		/// The communication settings processor has a single switch, s or server.
		/// </summary>
		public const string CommunicationSettingsCommandLineProcessorId = "MultiTerm.Studio.CommunicationSettingsCommandLineProcessor";
		public const string CommunicationSettingsCommandLineServerSwitch = "s";
		public const string CommunicationSettingsCommandLineServerSwitchAlias = "server";
		/// <summary>
		/// The settings template processor's switch is st or settingsTemplate. Its member names end
		/// in ProcessorSwitch, unlike the CommandLine...Switch names of the two processors above.
		/// </summary>
		public const string OpenSettingsTemplateCommandLineProcessorId = "MultiTerm.Studio.OpenSettingsTemplateCommandLineProcessor";
		public const string OpenSettingsTemplateCommandLineProcessorSwitch = "st";
		public const string OpenSettingsTemplateCommandLineProcessorSwitchAlias = "settingsTemplate";

		//------------------------------------------------------------------------
		//
		//	String constants for the options dialog
		//
		//------------------------------------------------------------------------

		public const string EditorSettingsGeneralStartupID = "MultiTerm.Studio.EditorSettingsGeneralStartup";
		/// <summary>
		/// Each options group has an ID string, and each setting has a key string. Where a default
		/// is given here, it follows the key as a constant with a Value suffix; for example,
		/// MaximumHits is paired with MaximumHitsValue.
		/// </summary>
		public const string EditorSettingsGeneralStartupRestore = "MultiTerm.Studio.EditorSettingsGeneralStartupRestore";
		public const string EditorSettingsGeneralSearchID = "MultiTerm.Studio.EditorSettingsGeneralSearch";
		public const string EditorSettingsGeneralSearchMaximumHits = "MultiTerm.Studio.EditorSettingsGeneralSearchMaximumHits";
		/// <summary>
		/// The default for the maximum hits key is 25. As a const int, this value is copied into
		/// callers in the same way as the strings.
		/// </summary>
		public const int EditorSettingsGeneralSearchMaximumHitsValue = 25;
		public const string EditorSettingsGeneralSearchMatchIndexes = "MultiTerm.Studio.EditorSettingsGeneralSearchMatchIndexes";
		/// <summary>
		/// Index matching defaults to on, while preserving history on copy, set just below,
		/// defaults to off.
		/// </summary>
		public const bool EditorSettingsGeneralSearchMatchIndexesValue = true;
		public const string EditorSettingsGeneralHistoryID = "MultiTerm.Studio.EditorSettingsGeneralHistory";
		public const string EditorSettingsGeneralHistoryPreserveOnCopy = "MultiTerm.Studio.EditorSettingsGeneralHistoryPreserveOnCopy";
		public const bool EditorSettingsGeneralHistoryPreserveOnCopyValue = false;
		/// <summary>
		/// The connection group has an ID here but no setting keys or defaults in this class.
		/// </summary>
		public const string EditorSettingsGeneralConnectionID = "MultiTerm.Studio.EditorSettingsGeneralConnection";

		public const string EditorSettingsGeneralUserInterfaceID = "MultiTerm.Studio.EditorSettingsGeneralUserInterface";
		/// <summary>
		/// Unlike the keys above, these user interface keys end in ID themselves. The default
		/// colour for this key comes from the method below rather than from a constant.
		/// </summary>
		public const string EditorSettingsGeneralUserInterfaceBackColorTermFilterNoMatchID = "MultiTerm.Studio.EditorSettingsGeneralUserInterfaceBackColorTermFilterNoMatchID";
		public const string EditorSettingsGeneralUserInterfaceKeepSynonymOrderID = "MultiTerm.Studio.EditorSettingsGeneralUserInterfaceKeepSynonymOrderID";
		/// <summary>
		/// The default for the KeepSynonymOrderID key is off. Here the key carries the ID suffix
		/// and the bool does not, the reverse of the Value-suffix pattern used above.
		/// </summary>
		public const bool EditorSettingsGeneralUserInterfaceKeepSynonymOrder = false;

		/// <summary>
		/// Returns the default colour paired with the BackColorTermFilterNoMatchID key. It is a
		/// method because Color is a struct, and C# cannot declare a struct const; every call
		/// returns light grey.
		/// </summary>
		public static System.Drawing.Color EditorSettingsGeneralUserInterfaceTermBackgroundNoFilterMatchColor()
		{
			return System.Drawing.Color.LightGray;
		}

		/// <summary>
		/// These Studio keys match by name the state in ApplicationStatus: search mode, search
		/// order, zoom, target required, full-form input model and slow termbase. The
		/// require-target key is worded differently from the TargetRequired property. No defaults
		/// are given here; ApplicationStatus starts zoom at 100 and the flags at false.
		/// </summary>
		public const string EditorSettingsStudioID = "MultiTerm.Studio.EditorSettingsStudio";
		public const string EditorSettingsStudioSearchMode = "MultiTerm.Studio.EditorSettingsStudioSearchMode";
		public const string EditorSettingsStudioSearchOrder = "MultiTerm.Studio.EditorSettingsStudioSearchOrder";
		public const string EditorSettingsStudioZoom = "MultiTerm.Studio.EditorSettingsStudioZoom";
		public const string EditorSettingsStudioRequireTargetTerm = "MultiTerm.Studio.EditorSettingsStudioRequireTargetTerm";
		public const string EditorSettingsStudioFullFormInputModel = "MultiTerm.Studio.EditorSettingsStudioFullFormInputModel";
		public const string EditorSettingsStudioSlowTermbase = "MultiTerm.Studio.EditorSettingsStudioSlowTermbase";
		/// <summary>
		/// EditorSearchPatterns and EditorSearchPattern differ only by a trailing s, in both names
		/// and values.
		/// </summary>
		public const string EditorSearchPatterns = "MultiTerm.Studio.EditorSearchPatterns";
		public const string EditorSearchPattern = "MultiTerm.Studio.EditorSearchPattern";
		/// <summary>
		/// This page name is a bare word with no dotted prefix, unlike the keys around it.
		/// </summary>
		public const string EditorSettingsGeneralPage = "General";

		/// <summary>
		/// This Studio key is declared apart from the group above and has no default value in this
		/// class.
		/// </summary>
		public const string EditorSettingsStudioHideFilteredEntries = "MultiTerm.Studio.EditorSettingsStudioHideFilteredEntries";

		//------------------------------------------------------------------------
		//
		//	Ribbon group constants
		//
		//------------------------------------------------------------------------

		public const string MTActionsRibbonGroup = "MultiTerm.Studio.MTActionsRibbonGroup";
		public const string MTTermbaseActionsRibbonGroup = "MultiTerm.Studio.MTTermbaseActionsRibbonGroup";
		public const string ZoomRibbonGroup = "MultiTerm.Studio.ZoomRibbonGroup";
		/// <summary>
		/// EditRibbon and HomeRibbon lack the Group suffix, although they are listed among the
		/// ribbon groups.
		/// </summary>
		public const string EditRibbon = "MultiTerm.Studio.EditRibbon";
		public const string HomeRibbon = "MultiTerm.Studio.HomeRibbon";
		public const string MTSearchRibbonGroup = "MultiTerm.Studio.MTSearchRibbonGroup";
		public const string MTFiltersRibbonGroup = "MultiTerm.Studio.MTFiltersRibbonGroup";
		/// <summary>
		/// The value drops the MT of the member name, reading
		/// MultiTerm.Studio.NavigationRibbonGroup. TermbaseActionsGroup, just below, is a separate
		/// identifier from MTTermbaseActionsRibbonGroup and has neither MT nor Ribbon in its name.
		/// </summary>
		public const string MTNavigationRibbonGroup = "MultiTerm.Studio.NavigationRibbonGroup";
		public const string MTInputModelRibbonGroup = "MultiTerm.Studio.MTInputModelRibbonGroup";
		public const string MTEditingRibbonGroup = "MultiTerm.Studio.MTEditingRibbonGroup";
		public const string MTTasksRibbonGroup = "MultiTerm.Studio.MTTasksRibbonGroup";
		public const string TermbaseActionsGroup = "MultiTerm.Studio.TermbaseActionsGroup";
		public const string MTLanguagesRibbonGroup = "MultiTerm.Studio.MTLanguagesRibbonGroup";
		public const string MTDisplayRibbonGroup = "MultiTerm.Studio.MTDisplayRibbonGroup";
		/// <summary>
		/// The administrator groups have no MT prefix, and the catalogue group among them uses the
		/// Catalog spelling in both name and value.
		/// </summary>
		public const string AdministratorServerRibbonGroup = "MultiTerm.Studio.AdministratorServerRibbonGroup";
		public const string AdministratorGeneralRibbonGroup = "MultiTerm.Studio.AdministratorGeneralRibbonGroup";
		public const string AdministratorCatalogRibbonGroup = "MultiTerm.Studio.AdministratorCatalogRibbonGroup";
		public const string AdministratorTermbaseRibbonGroup = "MultiTerm.Studio.AdministratorTermbaseRibbonGroup";		
		//------------------------------------------------------------------------
		//
		//	Ribbon tab constants
		//
		//------------------------------------------------------------------------		

		public const string FileMenu_New = "MultiTerm.Studio.FileMenu_New";
		/// <summary>
		/// Despite the ribbon tab heading, these identifiers are named as File menu entries: New,
		/// Import_Export, Print and SettingsTemplate.
		/// </summary>
		public const string FileMenu_Import_Export = "MultiTerm.Studio.FileMenu_Import_Export";
		public const string FileMenu_Print = "MultiTerm.Studio.FileMenu_Print";
		public const string FileMenu_SettingsTemplate = "MultiTerm.Studio.FileMenu_SettingsTemplate";

		//------------------------------------------------------------------------
		//
		//	File extension constants
		//
		//------------------------------------------------------------------------

		public const string GarletorTemplateFileExtension = "sdlmttpl";
	}
}
