/*
 * Declares the contracts for the translation editor, the package wizards and project management,
 * along with the enums and delegates that pass between them. None of these members carries
 * behaviour of its own. On the editor side, a translator factory builds an ITranslator from editor
 * results, optionally with a prefetched unit that ITranslationResultsCache stores under a string
 * key, and the translator reports back through a TranslationResultsEventHandler. The condition
 * interfaces form a chain from active document to active view to active segment to its TM results,
 * and each level adds members to the one below. The package wizards get their data from builders
 * that take a project and, optionally, a subset of its files, while convertor descriptors hand out
 * convertor instances.
 */
namespace Garletor.TranslationStudio.Api.Editor
{

    /// <summary>
    /// Every preference is a get-only Setting&lt;T&gt;, so a caller changes a value through the
    /// returned setting object and never replaces it. IEditableObject adds BeginEdit, EndEdit and
    /// CancelEdit, so a group of changes can be committed or rolled back together.
    /// </summary>
    public interface ITranslationMemorySearchResultsPreferences : Garletor.Core.Settings.ISettingsGroup, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IEditableObject
    {
        Garletor.Core.Settings.Setting<bool> ShowFieldValues { get; }

        Garletor.Core.Settings.Setting<int> NumberOfFieldValuesToDisplay { get; }

        Garletor.Core.Settings.Setting<Garletor.DesktopEditor.EditorApi.TagDisplayMode> TagDisplayMode { get; }

        Garletor.Core.Settings.Setting<bool> ShowWhitespaceCharacters { get; }
    }

    public interface ITranslationMemoryWindow : IAbstractTranslationMemorySearchResultsWindow
    {
        IEditorTranslationProvider EditorTranslationProvider { get; }

        IEditorTranslationResults EditorTranslationResults { get; }

        bool HasResults { get; }

        /// <summary>
        /// A plain EventHandler carries no results in its arguments; a subscriber that needs them
        /// reads EditorTranslationResults or HasResults.
        /// </summary>
        event System.EventHandler TranslationFinished;
    }

    /// <summary>
    /// The base interfaces repeated after ITranslationMemorySearchResultsPreferences are already
    /// inherited through it, so listing them again adds no members.
    /// </summary>
    public interface ITranslationMemoryWindowSettings : ITranslationMemorySearchResultsPreferences, Garletor.Core.Settings.ISettingsGroup, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IEditableObject
    {
        /// <summary>
        /// Unlike the inherited preferences, these are plain get/set booleans and not
        /// Setting&lt;T&gt; wrappers.
        /// </summary>
        bool ShowDocumentSourceSegment { get; set; }

        bool ShowDocumentSourceSegmentEditDistance { get; set; }

        bool ShowTranslationMemorySourceSegmentEditDistance { get; set; }

        Garletor.TranslationStudio.Api.Common.TranslationMemorySearchResultDisplayMode DisplayMode { get; set; }
    }

    /// <summary>
    /// Entries are IPrefetchResultsUnit values keyed by string, and the same unit type can be
    /// handed to ITranslatorFactory.GetTranslator.
    /// </summary>
    public interface ITranslationResultsCache
    {
        /// <summary>
        /// The interface has no TryGet, so what a lookup of an absent key returns or throws is left
        /// to the implementation.
        /// </summary>
        IPrefetchResultsUnit Get(System.String key);

        void Add(System.String key, IPrefetchResultsUnit translationResults);

        /// <summary>
        /// Lets a caller drop an entry by segment without knowing its key; how a segment maps to a
        /// key is not defined here.
        /// </summary>
        void Remove(Garletor.FileTypeSupport.Framework.BilingualApi.ISegment segment);

        void Remove(System.String key);

        void Clear();
    }

    /// <summary>
    /// The read-only members describe the segment, its context segments and its file, while
    /// ImportResult, TranslationHash and Messages have setters, so a processing step can record its
    /// outcome on the same object.
    /// </summary>
    public interface ITranslationUpdateSegment
    {
        Garletor.FileTypeSupport.Framework.BilingualApi.ISegmentPair Segment { get; }

        Garletor.FileTypeSupport.Framework.BilingualApi.ISegmentPair[] ContextSegments { get; }

        Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties FileProperties { get; }

        Garletor.LanguagePlatform.TranslationMemory.ImportResult ImportResult { get; set; }

        int TranslationHash { get; set; }

        System.Collections.Generic.List<string> Messages { get; set; }
    }

    public interface ITranslator
    {
        event TranslationResultsEventHandler TranslationFinished;

        /// <summary>
        /// With the default argument the token is CancellationToken.None, which never signals, so
        /// the call runs to completion unless the caller passes a real token.
        /// </summary>
        void EditorTranslate(System.Threading.CancellationToken cancellationToken = default);
    }

    public interface ITranslatorFactory
    {
        ITranslator GetTranslator(IEditorTranslationResults editorTranslationResults);

        /// <summary>
        /// This overload also takes a source text mapper and an already prefetched results unit,
        /// which is the shape ITranslationResultsCache.Get returns.
        /// </summary>
        ITranslator GetTranslator(IEditorTranslationResults editorTranslationResults, Garletor.DesktopEditor.EditorApi.Implementation.PlainTextMapper sourceTextMapper, IPrefetchResultsUnit prefetchResultUnit);
    }

    /// <summary>
    /// Almost every state change in this interface is announced through one of the five events,
    /// since the methods below return void.
    /// </summary>
    public interface IViewPreviewManager
    {
        event System.EventHandler<System.EventArgs> ActivePreviewSetsChanged;

        event System.EventHandler<Garletor.TranslationStudio.Api.Previews.PreviewGeneratedEventArgs> PreviewGenerated;

        event System.EventHandler ActivePreviewChanged;

        event System.EventHandler RefreshRequiredChanged;

        event System.EventHandler PreviewRefreshRequired;

        ITranslatableDocumentEditingView View { get; }

        System.Collections.Generic.IEnumerable<PreviewSetInfo> ActivePreviewSets { get; }

        IManagedPreview ActivePreview { get; }

        System.Collections.Generic.IEnumerable<IManagedPreview> ManagedPreviews { get; }

        PreviewSetInfo DefaultPreviewSet { get; }

        /// <summary>
        /// Settable, unlike DefaultPreviewSet, which callers can only read.
        /// </summary>
        PreviewSetInfo SelectedPreviewSet { get; set; }

        /// <summary>
        /// Paired with RefreshRequiredChanged and PreviewRefreshRequired; whether setting it raises
        /// either event is up to the implementation.
        /// </summary>
        bool RefreshRequired { get; set; }

        void UpdateActivePreviewSets();

        /// <summary>
        /// Returns nothing, so the interface offers PreviewGenerated and ManagedPreviews as the way
        /// to reach the generated preview.
        /// </summary>
        void GeneratePreview(PreviewSetInfo previewSet, GenerateType generateType);

        void ActivatePreview(IManagedPreview preview);

        void RemovePreview(IManagedPreview preview);

        void Clear();

        void NavigatePreviewsToActiveViewSegment();

        Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties GetCurrentPreviewFileProperties();
    }
}
namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Most values are explicit, so reordering members does not change the numbers that are stored
    /// or compared.
    /// </summary>
    public enum MessageKey
    {
        None = 0,
        BilingualVerification = 1,
        NativeVerification = 2,
        Converter = 3,
        // The keys the editor's messages give messages that are no verifier's: a message reported for an operation,
        // one of no known kind, and one of a translation provider.
        DefaultDescription = 4,
        /// <summary>
        /// Unknown shares the value 0 with None, so a switch cannot list both as cases, and
        /// Enum.ToString on 0 may give either name.
        /// </summary>
        Unknown = None,
        /// <summary>
        /// Explicitly 5, one above DefaultDescription, so adding a member between them would need a
        /// new explicit value.
        /// </summary>
        N000_Level_Begin = 5,
    }

    /// <summary>
    /// No explicit values, so Open is 0 and is also the default of an uninitialised field.
    /// </summary>
    public enum OpenDocumentMode
    {
        Open,
        OpenWithEncoding,
    }

    public enum RegexFilterType
    {
        Source,
        Target,
    }

    /// <summary>
    /// Implicit values run None 0, Restore 1, Prompt 2 and ReopenAllFilesInLastOpenedProject 3.
    /// </summary>
    public enum RestoreEditingSessionAction
    {
        None,
        Restore,
        Prompt,
        /// <summary>
        /// Reopens all the files of the project that was open last, where Restore reopens the
        /// files of the editor that was used last.
        /// </summary>
        ReopenAllFilesInLastOpenedProject,
        /// <summary>
        /// These two are aliases with the same values as Restore and Prompt, so comparisons treat
        /// them as identical.
        /// </summary>
        ReopenLastUsedEditor = Restore,
        AlwaysAsk = Prompt,
    }

    /// <summary>
    /// Save is 0, so a default-initialised value of this type means Save, not Cancel.
    /// </summary>
    public enum SaveOnCloseAction
    {
        Save,
        Discard,
        Cancel,
    }

    /// <summary>
    /// Gives handlers both the document and the segment node, so one handler can serve segments
    /// from several documents.
    /// </summary>
    public delegate void SegmentEventHandler(ITranslatableDocument document, Garletor.DesktopEditor.EditorApi.ISegmentContainerNode segment);

    public delegate void SegmentTranslationEventHandler(ITranslatableDocument document, Garletor.DesktopEditor.EditorApi.ISegmentContainerNode segment, IEditorTranslationResults results);

    public enum SuggestionSortOrder
    {
        Alphabetically = 0,
        LongestFirst = 1,
        ShortestFirst = 2,
        // The editor's names: in the suggestion window by frequency sorts by length, shortest first.
        Frequency = 3,
        /// <summary>
        /// Aliases with the values 0 and 1, so a stored value cannot tell Alphabetical from
        /// Alphabetically.
        /// </summary>
        Alphabetical = Alphabetically,
        LengthDescending = LongestFirst,
    }

    /// <summary>
    /// With several handlers attached, each gets the same ref variable in turn, so a later handler
    /// can overwrite an earlier handler's true; the invoker sees only the final value.
    /// </summary>
    public delegate void TranslatableDocumentCancelEventHandler(ITranslatableDocument document, ref bool cancel);

    public delegate void TranslatableDocumentEditingViewEventHandler(ITranslatableDocumentEditingView view);

    public delegate void TranslatableDocumentEventHandler(ITranslatableDocument document);

    /// <summary>
    /// Explicit values 0 to 2 keep the numbers fixed if the members are reordered.
    /// </summary>
    public enum TranslationProviderNamesFormat
    {
        TranslationSearch = 0,
        ConcordanceSearch = 1,
        UriOrLanguageName = 2,
    }

    public delegate void TranslationResultsEventHandler(IEditorTranslationResults results);

    /// <summary>
    /// Values run 0 to 4 in declaration order, so Failed, Cancelled and Completed are the three
    /// values above Searching; inserting a member would shift them.
    /// </summary>
    public enum TranslationResultsStatus
    {
        Started,
        Searching,
        Failed,
        Cancelled,
        Completed,
    }

    /// <summary>
    /// Same signature as TranslationResultsEventHandler, but C# treats two delegate types as
    /// distinct, so an instance of one cannot be assigned to the other without wrapping it.
    /// </summary>
    public delegate void TranslationResultsStatusEventHandler(IEditorTranslationResults translationResults);
}
namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
    public interface IActiveDocumentCondition : Garletor.Desktop.Platform.Extensions.ICondition
    {
        ITranslatableDocument ActiveDocument { get; }

        IEditorService EditorService { get; }
    }

    /// <summary>
    /// Adds the active side-by-side view and a change event on top of the active-document members
    /// it inherits.
    /// </summary>
    public interface IActiveDocumentViewCondition : Garletor.TranslationStudio.Api.Editor.Conditions.IActiveDocumentCondition, Garletor.Desktop.Platform.Extensions.ICondition
    {
        ISideBySideDocumentEditingView ActiveView { get; }

        event System.EventHandler ActiveDocumentViewChanged;
    }

    /// <summary>
    /// Each condition in this chain inherits every member below it, so a segment condition can also
    /// answer for the active view and document.
    /// </summary>
    public interface IActiveSegmentCondition : IActiveDocumentViewCondition, Garletor.TranslationStudio.Api.Editor.Conditions.IActiveDocumentCondition, Garletor.Desktop.Platform.Extensions.ICondition
    {
        /// <summary>
        /// Named as a step that comes before a translation is applied; what it clears is defined by
        /// the implementation.
        /// </summary>
        void ClearActiveSegmentBeforeApplyingTranslation();

        event System.EventHandler ActiveSegmentChanged;
    }

    /// <summary>
    /// Two separate flags, so a segment can have lookup results without fragment matches, or the
    /// reverse.
    /// </summary>
    public interface IActiveSegmentHasTmResultsCondition : IActiveSegmentCondition, IActiveDocumentViewCondition, Garletor.TranslationStudio.Api.Editor.Conditions.IActiveDocumentCondition, Garletor.Desktop.Platform.Extensions.ICondition
    {
        bool HasLookupResults { get; }

        bool HasFragmentMatchResults { get; }
    }

    /// <summary>
    /// Declares its own ActiveDocument but does not derive from IActiveDocumentCondition, so code
    /// that expects that interface will not accept this condition.
    /// </summary>
    public interface IActiveTranslatableInPlaceDocumentCondition : Garletor.Desktop.Platform.Extensions.ICondition
    {
        ITranslatableDocument ActiveDocument { get; }
    }

    /// <summary>
    /// The selections are plain strings taken from the active document's source and target sides.
    /// </summary>
    public interface IAddNewTermCondition : IActiveDocumentCondition, Garletor.Desktop.Platform.Extensions.ICondition
    {
        string SourceSelection { get; }

        string TargetSelection { get; }
    }
}
namespace Garletor.TranslationStudio.Api.Editor.DelayedEvents
{
    /// <summary>
    /// The interface has no count or token that links a Pause to its Unpause, so whether nested
    /// pauses add up is left to the implementation.
    /// </summary>
    public interface IDelayedEventFiringEngine
    {
        void AddEventHandler(IDelayedEventHandler eventHandler);

        void RemoveEventHandler(IDelayedEventHandler eventHandler);

        void Pause();
        void Unpause();
    }

    /// <summary>
    /// TriggerTime is a long, and the interface does not fix its unit or clock.
    /// </summary>
    public interface IDelayedEventHandler
    {
        long TriggerTime { get; }
        /// <summary>
        /// HandlerModified, Context and ContextValidator all have setters, so the engine or a
        /// caller can attach them after the handler is created.
        /// </summary>
        System.Action HandlerModified { get; set; }
        System.Windows.Forms.Control Context { get; set; }
        System.Func<bool> ContextValidator { get; set; }
        void Execute();
    }
}


namespace Garletor.TranslationStudio.Api.Editor.Events
{
    /// <summary>
    /// Add is 0 and Remove is 1.
    /// </summary>
    public enum DocumentViewPartOperation
    {
        Add,
        Remove,
    }
}
namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
    /// <summary>
    /// A flags enum of distinct powers of two: FuzzyMatch|Matched100 is 2+4=6, and
    /// HasFlag(Matched100) on 6 is true, while None (0) matches every HasFlag(None) test.
    /// </summary>
    [System.FlagsAttribute()]
    public enum GoToCategory
    {
        None = 0,
        Untranslated = 1,
        FuzzyMatch = 2,
        Matched100 = 4,
        ContextMatch = 8,
        PerfectMatch = 16,
        Translated = 32,
        MachineTranslation = 64,
    }

    /// <summary>
    /// The values are distinct powers of two starting after None, so each status occupies its own
    /// bit.
    /// </summary>
    public enum GoToStatus
    {
        None = 0,
        Unspecified = 1,
        Draft = 2,
        Translated = 4,
        RejectedTranslation = 8,
        ApprovedTranslation = 16,
        RejectedSignOff = 32,
        ApprovedSignOff = 64,
    }

    /// <summary>
    /// Selects which of the go-to criteria above applies: a segment number, a category, a comment
    /// or a status.
    /// </summary>
    public enum GoToType
    {
        Number,
        Category,
        Comment,
        Status,
    }
}
namespace Garletor.TranslationStudio.Api.Packaging
{
    /// <summary>
    /// Both overloads return bool?, so a caller has to handle null as well as true and false.
    /// </summary>
    public interface ICreatePackageWizardPresenter
    {
        System.Nullable<bool> ShowCreateProjectPackageWizard(Garletor.ProjectApi.IProject project);

        System.Nullable<bool> ShowCreateProjectPackageWizard(Garletor.ProjectApi.IProject project, Garletor.ProjectApi.IProjectFile[] files);
    }

    public interface ICreateProjectPackageWizardData : Garletor.Desktop.Platform.Wizard.IWizardData, Garletor.Desktop.Platform.Wizard.Framework.ISharedWizardData
    {
        Garletor.ProjectApi.IProject Project { get; }

        Garletor.ProjectApi.IProjectFile[] ProjectFiles { get; }

        string TargetFolder { get; set; }

        ProjectPackageSplitOptions SplitOptions { get; set; }

        /// <summary>
        /// Each word limit is an Enabled flag plus a number, so a limit can be turned off while its
        /// number stays set.
        /// </summary>
        bool MaxWordsEnabled { get; set; }

        int MaxWords { get; set; }

        bool MaxUntranslatedWordsEnabled { get; set; }

        int MaxUntranslatedWords { get; set; }

        bool MaxUnreviewedWordsEnabled { get; set; }

        int MaxUnreviewedWords { get; set; }

        /// <summary>
        /// A mutable list exposed through a get-only property, so callers add to or remove from the
        /// same list and cannot replace it.
        /// </summary>
        System.Collections.Generic.List<Garletor.TranslationStudio.Api.Packaging.IProjectPackageData> Packages { get; }

        Garletor.ProjectApi.IProjectFile[] SelectedProjectFiles { get; set; }

        bool HasOversizedPackages();

        void EnsureUniquePackageNames();

        bool PackageFileExists(string packageName);

        void SplitIntoPackages();

        /// <summary>
        /// Returns the new package, which the caller can then fill through IProjectPackageData.
        /// </summary>
        Garletor.TranslationStudio.Api.Packaging.IProjectPackageData AddNewPackage();

        Garletor.TranslationStudio.Api.Packaging.IProjectPackageFileData[] GetPreviouslyReceivedFiles();

        Garletor.TranslationStudio.Api.Packaging.IProjectPackageFileData[] GetPreviouslySentFiles();

        bool IncludeReports { get; set; }

        bool IncludeExistingReports { get; set; }

        bool RecomputeStatistics { get; set; }

        bool IncludeMainTranslationMemories { get; set; }

        bool IncludeAutoSuggestDictionaries { get; set; }

        bool IncludeTermbases { get; set; }

        bool RemoveServerBasedTranslationMemories { get; set; }

        Garletor.ProjectApi.ProjectTranslationMemoryOptions ProjectTranslationMemoryOptions { get; set; }

        bool RemoveAutomatedTranslationProviders { get; set; }

        bool RunVerificationBeforeReturningPackage { get; set; }

        bool IncludeTermbasesForLegacyStudio { get; set; }

        bool CanIncludeInProjectPackage(Garletor.ProjectApi.IProjectFile file);

        /// <summary>
        /// Returns the matching work file and, through the out parameter, the package it belongs
        /// to, so one call answers both questions.
        /// </summary>
        Garletor.TranslationStudio.Api.Packaging.IProjectPackageFileData GetExistingWorkFile(Garletor.TranslationStudio.Api.Packaging.IProjectPackageData currentPackageData, Garletor.ProjectApi.ILocalizableFile file, out Garletor.TranslationStudio.Api.Packaging.IProjectPackageData packageData);
    }

    public interface ICreateProjectPackageWizardDataBuilder
    {
        /// <summary>
        /// The second overload limits the data to the given files; the first takes the project
        /// alone.
        /// </summary>
        ICreateProjectPackageWizardData Build(Garletor.ProjectApi.IProject project);

        ICreateProjectPackageWizardData Build(Garletor.ProjectApi.IProject project, Garletor.ProjectApi.IProjectFile[] projectFiles);
    }

    public interface ICreateReturnPackageWizardData : Garletor.Desktop.Platform.Wizard.IWizardData
    {
        Garletor.ProjectApi.IProject Project { get; }

        Garletor.ProjectApi.ITaskFile[] TaskFiles { get; }

        Garletor.ProjectApi.ITaskFile[] SelectedTaskFiles { get; set; }

        string PackageTargetFilePath { get; set; }

        string Comment { get; set; }

        /// <summary>
        /// Get-only, unlike SelectedTaskFiles, so the selected tasks cannot be set through this
        /// interface.
        /// </summary>
        Garletor.ProjectApi.IManualTask[] SelectedTasks { get; }

        /// <summary>
        /// Four read-only connection flags that report how the server logon went; only the
        /// implementation sets them.
        /// </summary>
        bool LogonFailed { get; }
        bool LogonCancelled { get; }
        bool ServerConnectionError { get; }
        bool SuccessFullyConnectedAndLoggedOn { get; }
        bool RunVerificationBeforeReturningPackage { get; }
        Garletor.BestMatchServiceStudioIntegration.Common.IApiClientBuilder ApiClientBuilder { get; }

        bool IncludeVerificationReports { get; set; }
        bool CanIncludeInReturnPackage(Garletor.ProjectApi.IProjectFile file);
    }

    public interface ICreateReturnPackageWizardDataBuilder
    {
        ICreateReturnPackageWizardData Build(Garletor.ProjectApi.IProject project);

        ICreateReturnPackageWizardData Build(Garletor.ProjectApi.IProject project, System.Collections.Generic.IList<Garletor.ProjectApi.ITaskFile> taskFiles);
    }

    public interface ICreateReturnPackageWizardFactory
    {
        /// <summary>
        /// Builds a wizard typed on ICreateReturnPackageWizardData from data already built by
        /// ICreateReturnPackageWizardDataBuilder.
        /// </summary>
        Garletor.Desktop.Platform.Wizard.IWizard<Garletor.TranslationStudio.Api.Packaging.ICreateReturnPackageWizardData> CreateWizard(ICreateReturnPackageWizardData data, Garletor.TranslationStudio.Api.Packaging.PackagingWizardDetail packagingWizardDetail);
    }

    public interface ICreateReturnPackageWizardFactoryBuilder
    {
        Garletor.TranslationStudio.Api.Packaging.ICreateReturnPackageWizardFactory Build();
    }
    
    public interface IOpenPackageFileFiltersProvider
    {
        System.Collections.Generic.IList<string> GetFileFilters();
    }

    public interface IOpenPackageWizardBuilder
    {
        /// <summary>
        /// packagingWizardDetail defaults to null, so callers that have no detail can leave it out.
        /// </summary>
        Garletor.Desktop.Platform.Wizard.IWizard<IOpenPackageWizardData> Build(Garletor.TranslationStudio.Api.ProjectManagement.IProjectManagementService projectManagementService, string packageFilePath, Garletor.TranslationStudio.Api.Packaging.PackagingWizardDetail packagingWizardDetail = null);
    }

    public interface IOpenPackageWizardData : Garletor.Desktop.Platform.Wizard.IWizardData
    {
        string PackageFilePath { get; set; }

        Garletor.ProjectApi.IPackageProject PackageProject { get; }

        Garletor.ProjectApi.IPackageImport PackageImport { get; set; }

        Garletor.TranslationStudio.Api.Packaging.Convertors.IPackageConvertorDescriptor PackageConvertorDescriptor { get; set; }

        string ProposedProjectFolder { get; set; }
    }

    public interface IProjectPackageData
    {
        Garletor.ProjectApi.IUser AssignToUser { get; set; }

        string Comment { get; set; }

        System.DateTime DueDate { get; set; }

        Garletor.ProjectApi.IManualTaskTemplate ManualTaskTemplate { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Read-only list of file entries, and each entry points back to this package through
        /// IProjectPackageFileData.Package.
        /// </summary>
        System.Collections.Generic.IList<IProjectPackageFileData> TaskFiles { get; }

        void AddProjectFile(Garletor.ProjectApi.IProjectFile projectFile);

        void AddProjectFiles(System.Collections.Generic.IEnumerable<Garletor.ProjectApi.IProjectFile> projectFiles);

        /// <summary>
        /// GetTaskFile and IndexOfTaskFile both look up by project file Guid; one returns the entry
        /// and the other its position.
        /// </summary>
        IProjectPackageFileData GetTaskFile(System.Guid projectFileId);

        int IndexOfTaskFile(System.Guid projectFileId);

        /// <summary>
        /// Redeclaring ToString here makes it callable through the interface, and the public
        /// object.ToString of any implementing class already satisfies it.
        /// </summary>
        string ToString();
    }

    public interface IProjectPackageFileData
    {
        Garletor.ProjectApi.FilePurpose FilePurpose { get; set; }

        IProjectPackageData Package { get; }

        Garletor.ProjectApi.ITaskFile ParentTaskFile { get; set; }

        Garletor.ProjectApi.IProjectFile ProjectFile { get; }
        
        Garletor.ProjectApi.ITranslatableFile TranslatableFile { get; }
    }

    /// <summary>
    /// Each check returns a bool and throws nothing declared, so callers branch on the result.
    /// </summary>
    public interface IProjectPackageValidator
    {
        bool ValidateProject(Garletor.ProjectApi.IProject project);

        bool ValidateFiles(Garletor.ProjectApi.IProject project, System.Collections.Generic.IEnumerable<Garletor.ProjectApi.IProjectFile> files);

        bool SaveAllDocuments();
    }

    public interface IReturnPackageWizardPresenter
    {
        void CreateReturnPackage(Garletor.ProjectApi.IProject project, System.Guid taskId, System.Collections.Generic.IList<System.Guid> projectFileIds, Garletor.TranslationStudio.Api.Packaging.PackagingWizardDetail packagingWizardDetail);

        /// <summary>
        /// These overloads return the wizard itself, while the modal ones below return only a
        /// WizardDialogResult.
        /// </summary>
        Garletor.Desktop.Platform.Wizard.IWizard<Garletor.TranslationStudio.Api.Packaging.ICreateReturnPackageWizardData> ShowCreateReturnPackageWizard(System.Windows.Forms.IWin32Window owner, Garletor.ProjectApi.IProject project);

        Garletor.Desktop.Platform.Wizard.IWizard<Garletor.TranslationStudio.Api.Packaging.ICreateReturnPackageWizardData> ShowCreateReturnPackageWizard(System.Windows.Forms.IWin32Window owner, Garletor.ProjectApi.IProject project, Garletor.ProjectApi.ITaskFile[] taskFiles);

        Garletor.Desktop.Platform.Wizard.WizardDialogResult ShowModalCreateReturnPackageWizard(System.Windows.Forms.IWin32Window owner, Garletor.ProjectApi.IProject project, Garletor.TranslationStudio.Api.Packaging.PackagingWizardDetail wizardDetails = null);

        Garletor.Desktop.Platform.Wizard.WizardDialogResult ShowModalCreateReturnPackageWizard(System.Windows.Forms.IWin32Window owner, Garletor.ProjectApi.IProject project, Garletor.ProjectApi.ITaskFile[] taskFiles, Garletor.TranslationStudio.Api.Packaging.PackagingWizardDetail wizardDetails = null);
    }

    public interface IUIPackageOpener
    {
        void Execute();

        /// <summary>
        /// The parameterless overload takes no package path, so any path it uses must come from
        /// elsewhere.
        /// </summary>
        void Execute(string packagePath, string iconPath, string projectOrigin, Garletor.TranslationStudio.Api.Packaging.PackagingWizardDetail packagingWizardDetail);
    }

    /// <summary>
    /// A flags enum in which NoSplit is 1, so the zero value of this type matches no named member.
    /// SplitByLanguage|SplitByMaxWords is 2+4=6.
    /// </summary>
    [System.FlagsAttribute()]
    public enum ProjectPackageSplitOptions
    {

        NoSplit = 1,

        SplitByLanguage = 2,

        /// <summary>
        /// The project package wizard's names (321): one package of every selected file, one package for each
        /// target language, and each language's package split further where it exceeds the word limits set.
        /// </summary>
        SingleComponent = NoSplit,

        /// <summary>
        /// Aliases: SplitToOnePackage equals SplitByLanguage (2), just as SingleComponent equals
        /// NoSplit (1).
        /// </summary>
        SplitToOnePackage = SplitByLanguage,

        SplitByMaxWords = 4,
    }
}
namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
    /// <summary>
    /// Results come out through the two events and the ConversionResult property, since both
    /// convert methods return void.
    /// </summary>
    public interface IPackageConvertor
    {
        event System.EventHandler<PackageMessageEventArgs> PackageMessage;
        event System.EventHandler<ConvertPackageEventArgs> PackageConverted;

        ConversionResult ConversionResult { get; }

        void ConvertPackage(PackageConversionInfo packageConversionInfo);

        void ConvertReturnPackage(PackageConversionInfo packageConversionInfo);
    }

    public interface IPackageConvertorDescriptor
    {
        string Description { get; }

        string Id { get; }

        string Name { get; }

        /// <summary>
        /// Separate extensions for outgoing and return packages, plus a filter string for file
        /// dialogs.
        /// </summary>
        string PackageFileExtension { get; }

        string PackageFileFilter { get; }

        string ReturnPackageFileExtension { get; }

        /// <summary>
        /// Returns a convertor each call; whether instances are shared is up to the implementation.
        /// </summary>
        IPackageConvertor GetConverterInstance();
    }

    public interface IPackageConvertorManager
    {
        System.Collections.Generic.List<IPackageConvertorDescriptor> PackageConvertors { get; }

        IPackageConvertorDescriptor GetPackageConvertorById(string id);

        /// <summary>
        /// Looks up a descriptor from a file path, as opposed to GetPackageConvertorById, which
        /// looks one up by id.
        /// </summary>
        IPackageConvertorDescriptor GetPackageConvertorForFile(string packageFilePath);
    }
}
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Implicit values: Project 0, Files 1, MultifileTargetCheck 2.
    /// </summary>
    public enum BatchProcessingMode
    {
        Project,
        Files,
        MultifileTargetCheck,
    }

    public enum ChosenFileCategory
    {
        Temporary,
        Existing,
    }

    public delegate void ConfigureProjectSettingsDialogDelegate(Garletor.Desktop.Platform.Settings.ISettingsDialog settingsDialog);

    /// <summary>
    /// Matches IBatchProcessingWizardDataAdapter member for member, but here LogonCancelled,
    /// LogonFailed and ServerConnectionError have setters, where the adapter only exposes getters.
    /// </summary>
    public interface IBatchProcessingSharedData : Garletor.Desktop.Platform.Wizard.Framework.ISharedWizardData
    {
        bool AllowInitialSplitTask { get; }

        bool CustomTaskTemplate { get; set; }

        Garletor.ProjectApi.TaskFileType[] InitialTaskFileTypes { get; }

        bool LogonCancelled { get; set; }

        bool LogonFailed { get; set; }

        BatchProcessingMode Mode { get; }

        Garletor.ProjectApi.IProject Project { get; }

        Garletor.ProjectApi.ITranslatableFile[] SelectedTranslatableFiles { get; set; }

        bool ServerConnectionError { get; set; }

        bool SuccessFullyConnectedAndLoggedOn { get; }

        Garletor.ProjectApi.ITaskTemplate TaskTemplate { get; set; }

        Garletor.ProjectApi.ITranslatableFile[] TranslatableFiles { get; }

        bool CanSelectFile(Garletor.ProjectApi.ITranslatableFile file);
    }

    public interface IBatchProcessingWizardDataAdapter : Garletor.Desktop.Platform.Wizard.IWizardData
    {
        Garletor.ProjectApi.IProject Project { get; }

        BatchProcessingMode Mode { get; }

        Garletor.ProjectApi.TaskFileType[] InitialTaskFileTypes { get; }

        Garletor.ProjectApi.ITranslatableFile[] TranslatableFiles { get; }

        Garletor.ProjectApi.ITaskTemplate TaskTemplate { get; set; }

        bool CustomTaskTemplate { get; set; }

        bool AllowInitialSplitTask { get; }

        Garletor.ProjectApi.ITranslatableFile[] SelectedTranslatableFiles { get; set; }

        bool LogonFailed { get; }

        bool LogonCancelled { get; }

        bool ServerConnectionError { get; }

        bool SuccessFullyConnectedAndLoggedOn { get; }

        bool CanSelectFile(Garletor.ProjectApi.ITranslatableFile file);
    }

    public interface IChosenFile
    {
        string FullPath { get; }

        string Name { get; }

        Garletor.TranslationStudio.Api.ProjectManagement.ChosenFileCategory Category { get; }
    }

    /// <summary>
    /// A plain collection of chosen files; ConvertToPathArray reduces it to an array of path
    /// strings.
    /// </summary>
    public interface IChosenFileCollection : System.Collections.Generic.ICollection<IChosenFile>, System.Collections.Generic.IEnumerable<IChosenFile>, System.Collections.IEnumerable
    {
        string[] ConvertToPathArray();
    }

    /// <summary>
    /// Every entitlement is a settable bool, so each one is switched on or off independently.
    /// </summary>
    public interface IEntitlements
    {
        bool AllowPricingModelManagement { get; set; }
        bool AllowWorkflowManagement { get; set; }
        bool AllowCustomerManagement { get; set; }
        bool AllowCustomerQuoting { get; set; }
        bool AllowProjectTemplateManagement { get; set; }
    }

    public interface IFilePathValidator
    {
        bool IsProjectPathValid(string projectPath);
    }

    public interface ILanguageCloudFileOpenHandler
    {
        /// <summary>
        /// Asynchronous and returns Task&lt;bool&gt;; a caller awaits the answer before opening the
        /// files.
        /// </summary>
        System.Threading.Tasks.Task<bool> CanHandleOpenLanguageCloudFilesAsync(Garletor.ProjectApi.ITranslatableFile[] translatableFiles);
    }


    public interface ILocalProjectWizardBuilder
    {
        Garletor.Desktop.Platform.Wizard.IWizard<Garletor.TranslationStudio.Api.ProjectManagement.IProjectWizardData> Build(Garletor.Platform.Interfaces.Licensing.IStudioLicense studioLicense, Garletor.TranslationStudio.Api.ProjectManagement.IProjectWizardData projectWizardData);
    }


    public interface IOpenFileExecuter
    {
        System.Threading.Tasks.Task<bool> OpenFilesAsync(Garletor.ProjectApi.IProjectFile[] files, bool allowRefrenceFilesDownload);
    }

    public interface IOpenFileExecuterFactory
    {
        /// <summary>
        /// Gives a separate executer for each project passed in.
        /// </summary>
        IOpenFileExecuter GetOpenFileExecuter(Garletor.ProjectApi.IProject project);
    }

    public interface IOpenProjectServices
    {
        void OpenProject();

        /// <summary>
        /// Returns the opened project through the out parameter, not as a return value.
        /// </summary>
        void OpenSpecificProject(string filePath, out Garletor.ProjectApi.IProject project);
    }

    /// <summary>
    /// Parent and Root let code walk up the tree, while Folders walks down; Files and AllFiles are
    /// separate arrays.
    /// </summary>
    public interface IProjectFolder
    {
        string Name { get; }

        ProjectFolderType FolderType { get; }

        string FullPath { get; }

        IProjectFolder Parent { get; }

        IProjectFolder Root { get; }

        Garletor.ProjectApi.IProjectFile[] Files { get; }

        Garletor.ProjectApi.IProjectFile[] AllFiles { get; }

        IProjectFolder[] Folders { get; }
    }
}
