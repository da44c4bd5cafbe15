/*
 * Registers the alignment editor's parts with the platform's dependency-injection container when
 * the module is initialized. Initialize wires up the editor service, the editor view, the Go To
 * view part with its metadata and view model, a telemetry recorder, a set of condition types and
 * the editor's actions. The other two module hooks do nothing. Command-line processors and action
 * metadata are not listed type by type; instead the container is handed this module's own
 * assembly.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.AlignmentEditor.Actions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.GoTo;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.ViewModel;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Alignment;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Interface;

namespace Garletor.TranslationStudio.AlignmentEditor
{
    /// <summary>
    /// Holds no state; all of its work is the set of registrations made in Initialize against
    /// whatever IContainer the platform passes in.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class AlignmentEditorModule : IModule
    {
        /// <summary>
        /// Initialize Alignment editor module
        /// </summary>
        /// <param name="container"></param>
        public void Initialize(IContainer container)
        {
            // Taken once and reused for both assembly-based registrations: the command-line
            // processors here and the action metadata at the end.
            Assembly asm = typeof(AlignmentEditorModule).Assembly;

            container.RegisterAll<ICommandLineProcessor>(asm);

            // Singleton, so every consumer resolving the editor service through this container
            // gets the same instance.
            container.Register<IAlignmentEditorService, AlignmentEditorService>(Lifestyle.Singleton);

            container.AppendCollection<IView, AlignmentEditorView>(Lifestyle.Singleton);
            // Go To view parts are transient and go into a disposable collection, so each resolve
            // gives a new part; the view model on the next line is transient as well and is not
            // shared between resolves.
            container.AppendDisposableCollection<IViewPart, GoToViewPart>(Lifestyle.Transient);
            container.Register<IAlignmentGoToViewModel, GoToViewModel>(Lifestyle.Transient);
            // No lifestyle is passed here or for the conditions below, so these take whatever
            // default the platform container applies.
            container.AppendCollection<IViewPartMetadata, GoToViewPartMetadata>();
            

            // The telemetry recorder and the retrofit Go To helper are transient, giving a fresh
            // object per resolve.
            container.Register<IAlignmentTelemetryRecorder, AlignmentTelemetryRecorder>(Lifestyle.Transient);
            container.Register<IGotoRetrofitAlignment, GotoRetrofitAlignment>(Lifestyle.Transient);
            container.Register<IAddAlignmentCondition, AddAlignmentCondition>();
            container.Register<IActiveAlignmentSessionCondition, ActiveAlignmentSessionCondition>();
            container.Register<IActiveAlignmentSessionInAlignmentModeCondition, ActiveAlignmentSessionInAlignmentModeCondition>();
            container.Register<IActiveAlignmentRejectedCondition, ActiveAlignmentRejectedCondition>();
            container.Register<IAlignmentsToConfirmCondition, AlignmentsToConfirmCondition>();
            container.Register<IConnectOneToOneAlignmentsCondition, ConnectOneToOneAlignmentsCondition>();
            container.Register<IInsertSegmentCondition, InsertSegmentCondition>();
            container.Register<IActiveAlignmentConfirmedCondition, ActiveAlignmentConfirmedCondition>();
            container.Register<IRemoveAlignmentsCondition, RemoveAlignmentsCondition>();
            container.Register<IAlignmentsToRemoveCondition, AlignmentsToRemoveCondition>();
            container.Register<IActiveAlignmentSessionInRetrofitModeCondition, ActiveAlignmentSessionInRetrofitModeCondition>();
            container.Register<IActiveAlignmentSessionIsDirtyCondition, ActiveAlignmentSessionIsDirtyCondition>();
            container.Register<ISplitCurrentSegmentCondition, SplitCurrentSegmentCondition>();

            // Each editor action is added to the IAction collection one append at a time; an
            // action left out here is absent from that collection.
            container.AppendCollection<IAction, AlignDocumentsAction>();
            container.AppendCollection<IAction, OpenAlignmentAction>();
            container.AppendCollection<IAction, OpenRetrofitAction>();
            container.AppendCollection<IAction, Actions.AddAlignmentAction>();
            container.AppendCollection<IAction, Actions.AdvancedTranslationMemoryImportAction>();
            container.AppendCollection<IAction, Actions.CloseActiveAlignmentSessionAction>();
            container.AppendCollection<IAction, Actions.CloseAllAlignmentSessionsAction>();
            container.AppendCollection<IAction, Actions.ConfirmAlignmentAction>();
            container.AppendCollection<IAction, Actions.ConfirmAllAlignmentsAction>();
            container.AppendCollection<IAction, Actions.ConnectOneToOneAlignmentsAction>();
            container.AppendCollection<IAction, Actions.GoToAlignmentAction>();
            container.AppendCollection<IAction, Actions.InsertSegmentAfterAction>();
            container.AppendCollection<IAction, Actions.InsertSegmentBeforeAction>();
            container.AppendCollection<IAction, Actions.RealignDocumentsAction>();
            container.AppendCollection<IAction, Actions.RejectAlignmentAction>();
            container.AppendCollection<IAction, Actions.RemoveAlignmentAction>();
            container.AppendCollection<IAction, Actions.RemoveAllAlignmentsAction>();
            container.AppendCollection<IAction, Actions.RetrofitUpdateProjectFileAction>();
            container.AppendCollection<IAction, Actions.SaveAlignedDocumentAction>();
            container.AppendCollection<IAction, Actions.SaveAlignmentAction>();
            container.AppendCollection<IAction, Actions.SaveAlignmentAsAction>();
            container.AppendCollection<IAction, Actions.SplitCurrentSegmentAction>();
            container.AppendCollection<IAction, Actions.TranslationMemoryImportAction>();
            container.AppendCollection<IAction, Actions.NextAlignmentAction>();
            container.AppendCollection<IAction, Actions.PreviousAlignmentAction>();
            // Action metadata is picked up from the same assembly instead of being listed one by
            // one like the actions above.
            container.RegisterAll<IActionMetaData>(asm);
        }

        /// <summary>
        /// Left empty: this module registers everything in Initialize and has no extra work at this
        /// stage.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        /// <summary>
        /// Also empty, so the module starts no services of its own.
        /// </summary>
        public void StartServices(IContainer container)
        {
        }
    }
}
