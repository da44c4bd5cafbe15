using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Commands;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.AIAssistant;
using Garletor.TranslationStudio.Editor.AIAssistant.BCM;
using Garletor.TranslationStudio.Editor.AIAssistant.Bilingual;
using Garletor.TranslationStudio.Editor.AIAssistant.Search;
using Garletor.TranslationStudio.Editor.AIAssistant.Telemetry;
using Garletor.TranslationStudio.Editor.AIAssistant.ViewModel;
using Garletor.TranslationStudio.Editor.FoldingFilters;
using Garletor.TranslationStudio.Editor.FoldingFilters.Actions;
using Garletor.TranslationStudio.Editor.FoldingFilters.Filters;
using Garletor.TranslationStudio.Editor.Previews;
using Garletor.TranslationStudio.Editor.Previews.Actions;
using Garletor.TranslationStudio.Editor.Previews.InternalPreview;
using Garletor.TranslationStudio.Preview.UI.Services;
using Garletor.TranslationStudio.Editor.Shared;
using Garletor.TranslationStudio.Editor.Shared.Actions;
using Garletor.TranslationStudio.Editor.Subsegment.AutoSuggest;
using Garletor.TranslationStudio.Editor.Subsegment.AutoSuggest.Preferences;
using Garletor.TranslationStudio.Editor.Subsegment.View.Wpf;
using Garletor.TranslationStudio.Editor.TranslationMemory;
using Garletor.TranslationStudio.Editor.TranslationMemory.Actions;
using Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions;
using Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions;
using Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest;
using Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences;
using Garletor.TranslationStudio.Editor.Terminology.Actions;
#if OTHER_TERMINOLOGY_VERSION
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;
#endif
using Garletor.TranslationStudio.Editor.Terminology.HitListSettings;
using Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer;
#if OTHER_TERMINOLOGY_VERSION
using Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.ViewModel;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Helpers;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;
using Garletor.TranslationStudio.Editor.Terminology.WPF.ViewModel;
#endif
using Garletor.TranslationStudio.Editor.Symbols;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Actions;
using Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons;
using Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons.Factories;
using Garletor.TranslationStudio.Editor.TQE;
using Garletor.TranslationStudio.Editor.PublicAPI;
using Garletor.TranslationStudio.Editor.SpellChecker;
using Garletor.TranslationStudio.Editor.SpellChecker.Actions;
using Garletor.TranslationStudio.Editor.Terminology;
using Garletor.TranslationStudio.Editor.TQA;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.AutoInsertTags;
using Garletor.TranslationStudio.Editor.Verification.Actions;
using Garletor.TranslationStudio.Editor.Bookmarks.Ribbon;
using Garletor.TranslationStudio.Editor.Bookmarks;
using Garletor.TranslationStudio.Editor.GoTo.Actions;
using Garletor.TranslationStudio.Editor.Messages;
using Garletor.TranslationStudio.Editor.Comments;
using Garletor.TranslationStudio.Editor.TQA.Actions;
using Garletor.TranslationStudio.Editor.Comments.Commands;
using InteractiveTmUpdateImportSettingsBuilder = Garletor.TranslationStudio.Editor.TranslationMemory.InteractiveTmUpdateImportSettingsBuilder;
using IInteractiveTmUpdateImportSettingsBuilder = Garletor.TranslationStudio.Editor.TranslationMemory.IInteractiveTmUpdateImportSettingsBuilder;
using System.Diagnostics.CodeAnalysis;

// The registrations of what waits stand between #if and #endif under these symbols (none is defined); the csproj's
// "Waiting" groups say what each waits on. OTHER_TERMINOLOGY_VERSION: registrations of another terminology version,
// kept out: AddNewTermAction and QuickAddNewTermAction (another version of the built concordance add term actions),
// AddNewTermCondition, EditorServiceDependenciesFactory (the term access provider's factory; the built EditorService
// takes no factory), the WPF hit list's view models, field handler and helpers (TermbaseSearchViewModel,
// TermbaseHitListViewModel, FieldHandler: in no part; nothing resolves their interfaces; the term windows are built).
// OTHER_RIBBONS_VERSION: the ribbons of another version, whose code fills the home tab (QuickTagsRibbon and
// TranslationRibbonFactory, in no part); nothing resolves IQuickTagsRibbon or ITranslationRibbonFactory, or calls their
// Init or FillHomeRibbon: the program's ribbon tabs and groups come from plug-in attributes.
// OTHER_EXPLORER_BAR_VERSION: the editor view's explorer bar of another version, a document explorer over the
// documents' outlines (EditorViewExplorerBarControl, in no part): no built document has an outline
// (IDocumentWithOutline; the editing view's ActiveOutlineNode is null), and nothing calls MakeExplorerBarControl.
// OTHER_API_VERSION: actions of another editor API version, each naming what the built API lacks: the tag display mode
// cycle and formatting display actions (TagDisplayMode None/Placeholders/Full/Symbolic, FormattingDisplayStyle GlobalFormatting),
// the alternative layout (the editor view's Configurations of
// another IDockingViewConfiguration).
namespace Garletor.TranslationStudio.Editor
{
	/// <summary>
	/// Provides DI container registrations for the Editor plug-in.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class EditorModule : IModule, IPublicExporterModule
	{
		#region IPluginModule Members

		public void Initialize(IContainer container)
		{
			//register services
			container.Register<ISpellCheckerProvider, SpellCheckerProvider>(Lifestyle.Singleton);
			container.Register<ITranslatableDocumentEditor, TranslatableDocumentEditor>(Lifestyle.Singleton);
			// The implementation is qualified with the TranslationMemory namespace so this exact
			// class is the one bound to ITUConverterWrapper.
			container.Register<ITUConverterWrapper, TranslationMemory.TUConverterWrapper>(Lifestyle.Singleton);
			container.Register<IBookmarkDialogsPresenter, BookmarksDialogPresenter>(Lifestyle.Singleton);
			container.Register<IBookmarkNavigator, BookmarkNavigator>(Lifestyle.Singleton);
			container.Register<ICharMapRepository, CharMapRepository>(Lifestyle.Singleton);

			//use container.Register here because we want to load the Xml file
			//only when the view is first activated
			container.Register<IBookmarkRepository>(() =>
			{
				// The factory delays reading the bookmark XML file until something first resolves
				// IBookmarkRepository. Because the registration is a singleton, Load runs once per
				// container. If the constructor or Load throws, that resolution fails rather than
				// Initialize.
				var xmlBookmarkRepository = new XmlBookmarkRepository(
					container.GetInstance<ILogger<XmlBookmarkRepository>>(),
					container.GetInstance<IEventAggregator>());
				// Load must finish before the instance is returned. Otherwise the first consumer
				// would get an empty repository and the singleton would be cached in that state.
				xmlBookmarkRepository.Load();
				return xmlBookmarkRepository;
			}, Lifestyle.Singleton);

			// No lifestyle is passed here, so this condition takes the container's default
			// lifestyle. The neighbouring registrations are explicit singletons.
			container.Register<IExportToBilingualFileCondition, ExportToBilingualFileCondition>();
			container.Register<ITranslatableDocumentEditorActionsHelper, TranslatableDocumentEditorActionsHelper>(Lifestyle.Singleton);
#if OTHER_RIBBONS_VERSION
			container.Register<IQuickTagsRibbon, QuickTagsRibbon>(Lifestyle.Singleton);
			container.Register<ITranslationRibbonFactory, TranslationRibbonFactory>(Lifestyle.Singleton);
#endif
			// The Settings namespace qualifier picks this EditorPreferences class for
			// IEditorPreferences.
			container.Register<IEditorPreferences, Settings.EditorPreferences>(Lifestyle.Singleton);
			// Both types are fully qualified so the termbase viewer wrapper interface and its
			// implementation resolve to these exact classes.
			container.Register<Garletor.TranslationResourcesApi.TB.ITerminologyProviderViewerWrapper, Terminology.TermbaseViewer.TerminologyProviderViewerWrapper>(Lifestyle.Singleton);
			container.Register<IMessagesService, MessagesService>(Lifestyle.Singleton);
			// The recently opened documents are kept in a settings group of the user settings.
			container.Register<IRecentDocumentsManager>(() => new RecentDocumentsManager(
				container.GetInstance<IUserSettingsService>().UserSettings.GetSettingsGroup(nameof(RecentDocumentsManager)),
				container.GetInstance<ILogger<RecentDocumentsManager>>()), Lifestyle.Singleton);
			container.Register<ITranslationLicenseChecker, TranslationLicenseChecker>(Lifestyle.Singleton);
			container.Register<ITranslatableDocumentFromPathOpener, TranslatableDocumentFromPathOpener>(Lifestyle.Singleton);
			container.Register<IDocumentDescriptorOutChecker, DocumentDescriptorOutChecker>(Lifestyle.Singleton);
			container.Register<IDocumentExplorerProvider, DocumentExplorerProvider>(Lifestyle.Singleton);
#if OTHER_EXPLORER_BAR_VERSION
			container.Register<IEditorViewExplorerBarControlFactory, EditorViewExplorerBarControlFactory>(Lifestyle.Singleton);
#endif
#if OTHER_TERMINOLOGY_VERSION
			container.Register<IEditorServiceDependenciesFactory, EditorServiceDependenciesFactory>(Lifestyle.Singleton);
#endif
			container.Register<IEditorContextMenuProvider, EditorContextMenuProvider>(Lifestyle.Singleton);
			container.Register<IActiveQuickTagsHandler, ActiveQuickTagsHandler>(Lifestyle.Singleton);
			container.Register<IPreviewRegistry, PreviewRegistry>(Lifestyle.Singleton);
			container.Register<IApplicationPreviewManager, ApplicationPreviewManager>(Lifestyle.Singleton);
			container.Register<IControlPreviewManager, ControlPreviewManager>(Lifestyle.Singleton);
			container.Register<IPreviewMaster, PreviewMaster>(Lifestyle.Singleton);
			container.Register<IFoldingFilterProvider, FoldingFilterProvider>(Lifestyle.Singleton);
			container.Register<IFilterSearchHistoryAutoCompleteCollection, FilterSearchHistoryAutoCompleteCollection>(Lifestyle.Singleton);
			
			//register the filters
			container.AppendCollection<IFoldingFilterDropDownElement, ShowAllSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, ShowAllRowsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, NewlyTranslatedContentFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, HundredPercentMatchSegmentFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, ContextAndPerfectMatchSegmentFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, FuzzyTranslatedSegmentFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, AutomaticallyTranslatedSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, UnconfirmedFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, UntranslatedSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, DraftSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, AllRepetitionsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, RepetitionsFirstOccurrencesFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, RepetitionsExcludingFirstOccurrencesFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, TranslatedSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, ApprovedTranslationSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, RejectedTranslationSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, ApprovedSignOffSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, RejectedSignOffSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, SegmentsWithMessagesFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, TrackChangesFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, TQAFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, LockedSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, UnlockedSegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, NumberOnlySegmentsFilter>();
			container.AppendCollection<IFoldingFilterDropDownElement, NumberOnlySegmentsHiddenFilter>();

			// The editor service is a singleton, so the termbase auto-suggest lambda below shares
			// one instance on every call.
			container.Register<IEditorService, EditorService>(Lifestyle.Singleton);
			container.Register<IBilingualPhraseMapping, BilingualPhraseMapping>(Lifestyle.Singleton);
			container.Register<IIntellisenseEditingFactory, IntellisenseEditingFactory>(Lifestyle.Singleton);
			// The Api.Editor qualifier binds the API versions of the intellisense preferences
			// interface and class.
			container.Register<Api.Editor.IIntellisensePreferences, Api.Editor.IntellisensePreferences>(Lifestyle.Singleton);
			container.Register<IIntellisensePreferenceGeneral, PreferencePartGeneral>(Lifestyle.Singleton);
			container.Register<Api.Editor.IIntellisensePreferenceAutoText, PreferencePartAutoText>(Lifestyle.Singleton);
			container.Register<IIntellisensePreferenceTermbase, PreferencePartTermbase>(Lifestyle.Singleton);
			container.Register<IIntellisensePreferenceTM, PreferencePartTM>(Lifestyle.Singleton);
			container.Register<ISubsegmentAutoSuggestPreferences, SubsegmentAutoSuggestPreferences>(Lifestyle.Singleton);
			container.Register<IAnyAutoSuggestPreferences, AnyAutoSuggestPreferences>(Lifestyle.Singleton);

			// The built-in auto-suggest providers are transient, so every resolution of the
			// collection builds fresh provider instances. They go through the disposable variant
			// of the append call because the providers are disposable.
			container.AppendDisposableCollection<IBuiltInAutoSuggestProvider, SubsegmentAutoSuggestProvider>(Lifestyle.Transient);
			container.AppendDisposableCollection<IBuiltInAutoSuggestProvider, AutoTextProvider>(Lifestyle.Transient);
			container.AppendDisposableCollection<IBuiltInAutoSuggestProvider, TmSuggestionDataProvider>(Lifestyle.Transient);
			container.AppendDisposableCollection<IBuiltInAutoSuggestProvider, AnyAutoSuggestProvider>(Lifestyle.Transient);
			// This provider is built by hand because its constructor takes a
			// TermBaseAutoSuggestProviderMode value, which the container cannot supply. The
			// dependencies are fetched inside the lambda at resolution time, so IEditorService and
			// IIntellisensePreferenceTermbase only need to be registered somewhere in this method,
			// not before this line.
			container.AppendDisposableCollection<IBuiltInAutoSuggestProvider>(() =>
				new TermBaseAutoSuggestProvider(
					container.GetInstance<IEditorService>(),
					TermBaseAutoSuggestProviderMode.IntellisenseTerms,
					container.GetInstance<IIntellisensePreferenceTermbase>()),
				Lifestyle.Transient);
			// SuggestionDataProviders is registered transient through the disposable variant. A
			// new instance is produced on each resolution, matching the transient providers
			// appended above.
			container.RegisterDisposable<ISuggestionDataProvider, SuggestionDataProviders>(Lifestyle.Transient);

			container.Register<IAutoText, TranslationEditor.Intellisense.AutoText>(Lifestyle.Singleton);

			// AI Assistant
			container.Register<IBcmConverterAsync, BcmConverterAsync>();
			container.Register<IBCMSegmentDrawer, BCMSegmentDrawer>();
			container.Register<ITextVisitor, TextVisitor>();
			container.Register<IElementDrawer, ElementDrawer>();

			container.Register<IAIAssistantViewModel, AIAssistantViewModel>();
			container.Register<IAICompanionInitializer, AICompanionInitializer>();
			// The companions of the plug-ins (315's manager finds them once and keeps them).
			container.Register<Garletor.TranslationResourcesApi.AICompanion.IAICompanionManager, Garletor.TranslationResourcesApi.AICompanion.AICompanionManager>(Lifestyle.Singleton);
			// The shortcut navigation bridge is the one AI Assistant service held as a singleton,
			// so all consumers share its state.
			container.Register<IAIShortcutNavigationBridge, AIShortcutNavigationBridge>(Lifestyle.Singleton);
			container.Register<IAISearcher, AISearcher>();
			container.Register<ISearchResultsDrawer, SearchResultsDrawer>();
			container.Register<IAIAssistantTelemetry, AIAssistantTelemetry>();
			container.Register<IHitListSettingsTelemetry, HitListSettingsTelemetry>();
			container.Register<IBilingualHelper, BilingualHelper>();

			// The companion view model is transient and disposable, so each resolution gets its
			// own instance.
			container.RegisterDisposable<IAICompanionViewModel, AICompanionViewModel>(Lifestyle.Transient);

			//register the items
			container.AppendCollection<IAutoSuggestItem, AnyAutoSuggestItem>();
			container.AppendCollection<IAutoSuggestItem, AutoSuggestItemTM>();
			container.AppendCollection<IAutoSuggestItem, AutoSuggestItemAutoText>();
			container.AppendCollection<IAutoSuggestItem, AutoSuggestItemTermbase>();
			container.AppendCollection<IAutoSuggestItem, SubsegmentAutoSuggestItem>();

			// register views and view parts
			container.AppendCollection<IView, EditorView>(Lifestyle.Singleton);
			container.AppendDisposableCollection<IViewPart, BookmarksViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, CommentsViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, ConcordanceSearchViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, ConfirmationStatisticsViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, SubsegmentMatchesViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, MessagesViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, InternalPreviewViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, TqeViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, Terminology.TermBaseSearchViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, TermBaseViewPartX>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, Terminology.TermRecognitionViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, TranslationMemoryViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, TQAsViewPart>(Lifestyle.Transient);
			// The AI Assistant pane and its metadata are written with full names, unlike the other
			// panes in this list.
			container.AppendDisposableCollection<IViewPart, Garletor.TranslationStudio.Editor.AIAssistant.AIAssistantViewPart>(Lifestyle.Transient);

			// This list mirrors the view parts registered above, one metadata type per pane, in
			// the same order. A pane added or removed there needs the matching change here.
			container.AppendCollection<IViewPartMetadata, BookmarksViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, CommentsViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, ConcordanceSearchViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, ConfirmationStatisticsViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, SubsegmentMatchesViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, MessagesViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, InternalPreviewViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, TqeViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, Terminology.TermBaseSearchViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, TermBaseViewPartXViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, Terminology.TermRecognitionViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, TranslationMemoryViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, TQAsViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, Garletor.TranslationStudio.Editor.AIAssistant.AIAssistantViewPartMetaData>();
			// The module instance is passed in, so the window registration works from this module
			// rather than from the container alone.
			container.AutoRegisterWindows(this);

			// register conditions
			container.Register<IActiveDocumentCondition, ActiveDocumentCondition>(Lifestyle.Singleton);
			container.Register<IActiveDocumentViewCondition, ActiveDocumentViewCondition>(Lifestyle.Singleton);
#if OTHER_TERMINOLOGY_VERSION
			container.Register<IAddNewTermCondition, AddNewTermCondition>(Lifestyle.Singleton);
#endif
			container.Register<IActiveSegmentCondition, ActiveSegmentCondition>(Lifestyle.Singleton);
			container.Register<IActiveSegmentTMSearchCondition, ActiveSegmentTMSearchCondition>(Lifestyle.Singleton);
			container.Register<IActiveSegmentHasTmResultsCondition, ActiveSegmentHasTmResultsCondition>(Lifestyle.Singleton);
			container.Register<IActiveSegmentFragmentMatchCondition, ActiveSegmentFragmentMatchCondition>(Lifestyle.Singleton);
			container.Register<ISelectedRowsOrActiveSegmentCondition, SelectedRowsOrActiveSegementCondition>(Lifestyle.Singleton);
			container.Register<IActiveSegmentHasFuzzyMatchRepairCondition, ActiveSegmentHasFuzzyMatchRepairCondition>(Lifestyle.Singleton);
			// This popup is registered as a singleton among the conditions, so one instance is
			// shared.
			container.Register<ITrackChangesSelectViewModePopup, TrackChangesSelectViewModePopup>(Lifestyle.Singleton);
			container.Register<ITerminologyProviderViewerInitializer, TerminologyProviderViewerInitializer>(Lifestyle.Singleton);
			container.Register<IProviderTermbasesObserver, ProviderTermbasesObserver>(Lifestyle.Singleton);
			container.Register<IProjectTerminologyProvidersLoader, ProjectTerminologyProvidersLoader>(Lifestyle.Singleton);
			container.Register<ITermbasesViewModel, TermbasesViewModel>(Lifestyle.Singleton);

			// register actions
			container.AppendCollection<IAction, VerifyActiveDocumentAction>();
			container.AppendCollection<IAction, Messages.Actions.DeleteAllMessagesAction>();
			container.AppendCollection<IAction, AddNewTermInConcordanceAction>();
			container.AppendCollection<IAction, AddNewTranslationToTranslationMemoryAction>();
			container.AppendCollection<IAction, ApplyActiveSegmentTranslationAction>();
			container.AppendCollection<IAction, ApplyFragmentMatchAction>();
			container.AppendCollection<IAction, ApplyNonRepairedSegmentTranslationAction>();
			container.AppendCollection<IAction, ApplyTranslationAction>();
			container.AppendCollection<IAction, ClearConcordanceWindowAction>();
			container.AppendCollection<IAction, ClearTargetSegmentAction>();
			container.AppendCollection<IAction, ClearUnconfirmedTargetSegmentsAction>();
			container.AppendCollection<IAction, ConcordanceSearchToggleSourceTargetFocusAction>();
			container.AppendCollection<IAction, CopyAllSourceToTargetAction>();
			container.AppendCollection<IAction, CopySourceToTargetAction>();
			container.AppendCollection<IAction, ProjectSettingsAction>();
			container.AppendCollection<IAction, QuickAddNewTermInConcordanceAction>();
			container.AppendCollection<IAction, RetargetableDeleteCurrentTranslationUnitAction>();
			container.AppendCollection<IAction, RetargetableEditCurrentTranslationUnitAction>();
			container.AppendCollection<IAction, ShowNextConcordanceResultsAction>();
			container.AppendCollection<IAction, ShowPreviousConcordanceResultsAction>();
			container.AppendCollection<IAction, ToggleConcordanceSearchTypeAction>();
			container.AppendCollection<IAction, TranslateActiveSegmentAction>();
			container.AppendCollection<IAction, TranslationResultsToggleSourceTargetFocusAction>();
			// The nine select-match actions are separate types, one per position. A tenth position
			// would need its own class and its own line here.
			container.AppendCollection<IAction, SelectMatch1Action>();
			container.AppendCollection<IAction, SelectMatch2Action>();
			container.AppendCollection<IAction, SelectMatch3Action>();
			container.AppendCollection<IAction, SelectMatch4Action>();
			container.AppendCollection<IAction, SelectMatch5Action>();
			container.AppendCollection<IAction, SelectMatch6Action>();
			container.AppendCollection<IAction, SelectMatch7Action>();
			container.AppendCollection<IAction, SelectMatch8Action>();
			container.AppendCollection<IAction, SelectMatch9Action>();
			container.AppendCollection<IAction, SelectNextMatchAction>();
			container.AppendCollection<IAction, SelectPreviousMatchAction>();
			container.AppendCollection<IAction, CancelTerm>();
			container.AppendCollection<IAction, SaveTerm>();
#if OTHER_TERMINOLOGY_VERSION
			container.AppendCollection<IAction, AddNewTermAction>();
			container.AppendCollection<IAction, QuickAddNewTermAction>();
#endif
			container.AppendCollection<IAction, OpenTermbaseSettingsAction>();
			container.AppendCollection<IAction, OpenHitlistSettingsAction>();
			container.AppendCollection<IAction, InsertCharacterAction>();
			// The numbered insert-character shortcut actions follow the same pattern, one class
			// per shortcut slot from 1 to 9.
			container.AppendCollection<IAction, InsertCharacterShortcutAction1>();
			container.AppendCollection<IAction, InsertCharacterShortcutAction2>();
			container.AppendCollection<IAction, InsertCharacterShortcutAction3>();
			container.AppendCollection<IAction, InsertCharacterShortcutAction4>();
			container.AppendCollection<IAction, InsertCharacterShortcutAction5>();
			container.AppendCollection<IAction, InsertCharacterShortcutAction6>();
			container.AppendCollection<IAction, InsertCharacterShortcutAction7>();
			container.AppendCollection<IAction, InsertCharacterShortcutAction8>();
			container.AppendCollection<IAction, InsertCharacterShortcutAction9>();
			container.AppendCollection<IAction, CloseAllDocumentsAction>();
			container.AppendCollection<IAction, CloseDocumentAction>();
			container.AppendCollection<IAction, CopyFromNavigationPaneAction>();
			container.AppendCollection<IAction, RetargetableConcordanceSearchAction>();
			container.AppendCollection<IAction, RetargetableSelectAllAction>();
			container.AppendCollection<IAction, SaveAllDocumentsAction>();
			container.AppendCollection<IAction, SaveDocumentAction>();
			container.AppendCollection<IAction, ExternalPreviewDefaultAction>();
			container.AppendCollection<IAction, ExternalPreviewRefreshAction>();
			container.AppendCollection<IAction, ExternalPreviewSideBySideAction>();
			container.AppendCollection<IAction, ExternalPreviewSourceAction>();
			container.AppendCollection<IAction, ExternalPreviewTargetAction>();
			container.AppendCollection<IAction, InternalPreviewDefaultAction>();
			container.AppendCollection<IAction, InternalPreviewRefreshAction>();
			container.AppendCollection<IAction, InternalPreviewSideBySideAction>();
			container.AppendCollection<IAction, InternalPreviewSourceAction>();
			container.AppendCollection<IAction, InternalPreviewTargetAction>();
#if OTHER_API_VERSION
			container.AppendCollection<IAction, AlternativeTranslationLayoutAction>();
#endif
			container.AppendCollection<IAction, AutoScrollSourceAction>();
#if OTHER_API_VERSION
			container.AppendCollection<IAction, ChangeTagDisplayModeAction>();
#endif
			container.AppendCollection<IAction, FullTagDisplayModeAction>();
			container.AppendCollection<IAction, IdTagDisplayModeAction>();
			container.AppendCollection<IAction, MinimalTagDisplayModeAction>();
			container.AppendCollection<IAction, NormalTagDisplayModeAction>();
			container.AppendCollection<IAction, ExportForExternalReviewAction>();
			container.AppendCollection<IAction, FileSettingsAction>();
			container.AppendCollection<IAction, FocusEditorAction>();
			container.AppendCollection<IAction, GoToNextSourceSegmentFormattingAction>();
			container.AppendCollection<IAction, GoToPrevSourceSegmentFormattingAction>();
			container.AppendCollection<IAction, MoveToNextSegmentAction>();
			container.AppendCollection<IAction, MoveToPreviousSegmentAction>();
			container.AppendCollection<IAction, OpenDocumentAction>();
			container.AppendCollection<IAction, PrintPreviewAction>();
			container.AppendCollection<IAction, ReviewOrSignOffCompleteAction>();
			container.AppendCollection<IAction, SaveDocumentAsAction>();
			container.AppendCollection<IAction, SaveDocumentCopyAsAction>();
			container.AppendCollection<IAction, SaveSourceAsAction>();
			container.AppendCollection<IAction, SaveTargetAsAction>();
			container.AppendCollection<IAction, ScrollSourceToTargetSelectionAction>();
#if OTHER_API_VERSION
			container.AppendCollection<IAction, ToggleFormattingTagDisplayAction>();
#endif
			container.AppendCollection<IAction, ToggleSourceTargetAction>();
			container.AppendCollection<IAction, ShowWhitespaceCharactersAction>();
			container.AppendCollection<IAction, UpdateFromReviewedTargetFileAction>();
			container.AppendCollection<IAction, UpdateFromExternalReviewAction>();
			container.AppendCollection<IAction, VerificationProjectSettingsAction>();
			container.AppendCollection<IAction, GoToAction>();
			container.AppendCollection<IAction, RepeatGoToAction>();
			container.AppendCollection<IAction, ActivateDisplayFilterFoldingFiltersAction>();
			container.AppendCollection<IAction, ActivateDisplayFilterSearchBoxAction>();
			container.AppendCollection<IAction, ClearFiltersAction>();
			container.AppendCollection<IAction, RefreshFiltersAction>();
			container.AppendCollection<IAction, SourceRegexFilterAction>();
			container.AppendCollection<IAction, TargetRegexFoldingAction>();
			container.AppendCollection<IAction, AddBookmarkAction>();
			container.AppendCollection<IAction, GotoLastSegmentAnywhereAction>();
			container.AppendCollection<IAction, GotoLastSegmentInCurrentProjectAction>();
			container.AppendCollection<IAction, ConfigureBookmarksAction>();
			container.AppendCollection<IAction, ViewBookmarksAction>();
			container.AppendCollection<IAction, ConfirmAndMoveToNextSegmentAction>();
			container.AppendCollection<IAction, ConfirmAndMoveToNextUnconfirmedSegmentAction>();
			container.AppendCollection<IAction, ConfirmAndRemainOnTheCurrentSegmentAction>();
			container.AppendCollection<IAction, ConfirmAndTranslateUntilNextFuzzyMatchAction>();
			container.AppendCollection<IAction, ActivateRowAction>();
			container.AppendCollection<IAction, ToggleSourceEditingAction>();
			container.AppendCollection<IAction, LockSegmentAction>();
			container.AppendCollection<IAction, LockContentAction>();
			container.AppendCollection<IAction, MergeSegmentsAction>();
			container.AppendCollection<IAction, SplitSegmentsAction>();
			container.AppendCollection<IAction, AddAutoTextAction>();
			container.AppendCollection<IAction, SelectAllSegmentsAction>();
			container.AppendCollection<IAction, GoToHomeAction>();
			container.AppendCollection<IAction, RejectSegmentAction>();
			container.AppendCollection<IAction, RealiseGhostTagAction>();
			container.AppendCollection<IAction, EnableTagProtectionAction>();
			container.AppendCollection<IAction, ChangeCaseAction>();
			container.AppendCollection<IAction, FocusNextRowAction>();
			container.AppendCollection<IAction, FocusPreviousRowAction>();
			container.AppendCollection<IAction, SelectRowAction>();
			container.AppendCollection<IAction, SelectNextRowAction>();
			container.AppendCollection<IAction, SelectPreviousRowAction>();
			container.AppendCollection<IAction, SelectNextRowContentAction>();
			container.AppendCollection<IAction, SelectPreviousRowContentAction>();
			container.AppendCollection<IAction, DeleteToEndOfRowAction>();
			container.AppendCollection<IAction, DeleteToNextTagAction>();
			container.AppendCollection<IAction, LaunchTagFormattingWindowAction>();
			container.AppendCollection<IAction, QuickInsertForClosingTagAction>();
			container.AppendCollection<IAction, LaunchTermRecognitionWindowAction>();
			container.AppendCollection<IAction, AutoInsertTagsAction>();
			container.AppendCollection<IAction, GotoNextCommentAction>();
			container.AppendCollection<IAction, GotoPreviousCommentAction>();
			container.AppendCollection<IAction, TrackChangesAction>();
			container.AppendCollection<IAction, TQAAction>();
			container.AppendCollection<IAction, AddTQAAction>();
			container.AppendCollection<IAction, EditTQAAction>();
			container.AppendCollection<IAction, DeleteAllTQAsAction>();
			container.AppendCollection<IAction, DeleteTQAAction>();
			container.AppendCollection<IAction, ShowActiveDocumentTQAsOnlyAction>();
			container.AppendCollection<IAction, TrackChangesAcceptAndMoveToNextAction>();
			container.AppendCollection<IAction, TrackChangesAcceptSelectedAction>();
			container.AppendCollection<IAction, TrackChangesAcceptAllAction>();
			container.AppendCollection<IAction, TrackChangesRejectAndMoveToNextAction>();
			container.AppendCollection<IAction, TrackChangesRejectSelectedAction>();
			container.AppendCollection<IAction, TrackChangesRejectAllAction>();
			container.AppendCollection<IAction, TrackChangesShowMarkupAction>();
			container.AppendCollection<IAction, TrackChangesShowOriginalAction>();
			container.AppendCollection<IAction, TrackChangesNoMarkupAction>();
			container.AppendCollection<IAction, MoveToNextTrackChangeAction>();
			container.AppendCollection<IAction, MoveToPreviousTrackChangeAction>();
			container.AppendCollection<IAction, SpellCheckDocumentAction>();
			container.AppendCollection<IAction, CaseSensitiveAction>();
			container.AppendCollection<IAction, AdaptFontSizesAction>();
			container.AppendCollection<IAction, AdaptFontSizesGrowAction>();
			container.AppendCollection<IAction, AdaptFontSizesShrinkAction>();
			container.AppendCollection<IAction, ToggleHideFileTagsAction>();
			container.AppendCollection<IAction, IntellisenseDefaultBehaviorAction>();
			container.AppendCollection<IAction, IntellisenseNaturalBehaviorAction>();
			container.AppendCollection<IAction, BidiRightToLeftMarkAction>();
			container.AppendCollection<IAction, BidiLeftToRightMarkAction>();
			container.AppendCollection<IAction, ClearTagFormattingAction>();
			container.AppendCollection<IAction, ClearSelectedTagFormattingAction>();
			container.AppendCollection<IAction, ApplyQuickTagFromListToSelection>();
			
			// register factories
			container.Register<IMessageDetailsWindowFactory, MessageDetailsWindowFactory>(Lifestyle.Singleton);
			container.Register<ICommentsRepository, CommentsRepository>(Lifestyle.Singleton);
			container.Register<Util.IAdaptFontService, Util.AdaptFontService>(Lifestyle.Singleton);
			container.Register<ICommentOperationExecuter, CommentOperationExecuter>(Lifestyle.Singleton);
			container.Register<IEditCommentCommand, EditCommentCommand>(Lifestyle.Singleton);
			container.Register<IDeleteCommentCommand, DeleteCommentCommand>(Lifestyle.Singleton);
			container.Register<IDeleteAllCommentsCommand, DeleteAllCommentsCommand>(Lifestyle.Singleton);
			container.Register<ITQATracker, TQATracker>(Lifestyle.Singleton);
			container.Register<IEditTQACommand, EditTQACommand>(Lifestyle.Singleton);
			container.Register<IDeleteTQACommand, DeleteTQACommand>(Lifestyle.Singleton);
			container.Register<IDeleteAllTQACommand, DeleteAllTQACommand>(Lifestyle.Singleton);
			
			// register settings
			container.AppendDisposableCollection<ISettingsPageCategory, EditorSettingsPageCategory>(Lifestyle.Transient);
			container.AppendDisposableCollection<ISettingsPageCategory, AutoSuggestSettingsPage>(Lifestyle.Transient);
			container.AppendDisposableCollection<ISettingsPageCategory, ColorsSettingsPageCategory>(Lifestyle.Transient);
			
			// register action metadata
			container.RegisterAll<IActionMetaData>(typeof(EditorModule).Assembly);
			container.RegisterAll<ISettingsPageCategoryMetadata>(typeof(EditorModule).Assembly);

			// Initialize and MinimumAPIFunctionality share this helper. The classes it registers
			// are therefore present whether or not the full editor is loaded, and adding a class
			// there affects both paths.
			RegisterCommonClasses(container);

			// register classes which should be public (e.g. plug-in service consumers)
			container.Register<MideLix.API.Editor.IDocumentsRegistry, PublicDocumentsRegistry>(Lifestyle.Singleton);
			// Both names come from aliases at the top of the file. They bind to the
			// TranslationMemory namespace types, not to any other types of the same name.
			container.Register<IInteractiveTmUpdateImportSettingsBuilder, InteractiveTmUpdateImportSettingsBuilder>(Lifestyle.Singleton);
			container.Register<IAddNewTermEventPublisher, AddNewTermEventPublisher>(Lifestyle.Singleton);
#if OTHER_TERMINOLOGY_VERSION

			// WPF implementation for GUI part of Terminology
			// wrappers
			container.Register<IOpenTermbaseSettingsHelper, OpenTermbaseSettingsHelper>(Lifestyle.Singleton);

			// view models
			container.Register<ITermbaseSearchViewModel, TermbaseSearchViewModel>(Lifestyle.Singleton);
			container.Register<ITermbaseHitListViewModel, TermbaseHitListViewModel>(Lifestyle.Singleton);

			// settings
			container.Register<IFieldHandler, FieldHandler>(Lifestyle.Singleton);

			// helpers
			container.Register<IHitListTreeHelper, HitListTreeHelper>(Lifestyle.Singleton);
#endif
		}

		/// <summary>
		/// Ensures minimum API functionality, even if the EditorModule is not loaded.
		/// </summary>
		/// <param name="container">The container, must not be <c>null</c>.</param>
		public void MinimumAPIFunctionality(IContainer container)
		{
			// Only the common classes are registered here. None of the editor services, views or
			// actions from Initialize are available on this path.
			RegisterCommonClasses(container);
		}

		/// <summary>
		/// Registers classes which should be public API
		/// </summary>
		/// <param name="internalContainer">Container where the required classes are registered</param>
		/// <param name="pluginContainer">Container and container of marked classes to modify</param>
		public void RegisterPublicTypes(IContainer internalContainer, IPluginContainer pluginContainer)
		{
			pluginContainer.Register<MideLix.API.Editor.IDocumentsRegistry>(() => internalContainer.GetInstance<MideLix.API.Editor.IDocumentsRegistry>(), MideLix.API.Lifestyle.Singleton);
		}

		#endregion

		#region Methods

		/// <summary>
		/// All of this module's work happens during registration, and nothing is started here.
		/// </summary>
		public void StartServices(IContainer container)
		{
		}

		/// <summary>
		/// This helper holds the registrations needed on both the full and the minimum path. It
		/// must only contain classes that do not depend on anything registered in Initialize.
		/// </summary>
		private void RegisterCommonClasses(IContainer container)
		{
			// The file descriptor exception service is a singleton, so one instance serves the
			// whole container.
			container.Register<IFileDescriptorExceptionService, FileDescriptorExceptionService>(Lifestyle.Singleton);
		}

		#endregion
	}
}
