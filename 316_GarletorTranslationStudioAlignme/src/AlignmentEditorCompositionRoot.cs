using System;
using System.Diagnostics.CodeAnalysis;
using SimpleInjector;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.EditorControl;
using Garletor.TranslationStudio.AlignmentEditor.FindAndReplace;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Interface;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.RetargetableActions;
using Garletor.TranslationStudio.AlignmentEditor.Actions.ActionHandlers;
using Garletor.TranslationStudio.AlignmentEditor.GoTo;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.AlignmentEditor
{
    /// <summary>
    /// Builds one SimpleInjector container per alignment session, so every singleton registered
    /// here lives only as long as that session and is shared only within it.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class AlignmentEditorCompositionRoot :IDisposable
    {
        private readonly Container _container;

        public AlignmentEditorCompositionRoot()
        {
            _container = new Container();
            // With Singleton as the default, plain Register calls such as the navigator and find
            // provider also yield one instance per container rather than one per resolve.
            _container.Options.DefaultLifestyle = Lifestyle.Singleton;
            // Verification is run explicitly at the end of RegisterDependencies instead of on
            // first resolve.
            _container.Options.EnableAutoVerification = false;
            // Lets concrete types such as AlignmentEditorViewPartControl be resolved even if they
            // were never registered on their own.
            _container.Options.ResolveUnregisteredConcreteTypes = true;
        }
        /// <summary>
        /// Register the corresponding types (interface/concrete) in the container.
        /// </summary>
        /// <param name="service"> Service object representing the AlignmentEditorService class.</param>
        /// <param name="session">Session object representing the alignment session created inside the flow of the AlignmentEditorService class.</param>
        public void RegisterDependencies(IAlignmentEditorService service, IAlignmentSession session)
        {
            // What this container does not own (the global services, the window, the service and the
            // session) is registered as instances, which the container does not dispose with the session.
            _container.RegisterInstance(GlobalServices.MessageService);
            
            _container.RegisterInstance(GlobalServices.JobService);

            _container.RegisterInstance(GlobalServices.Context.GetService<IEventAggregator>());

            _container.RegisterInstance(GlobalServices.UserSettingsService);
            
            // The service and session are registered as instances, so every resolve in this
            // container returns those passed to this call.
            _container.RegisterInstance(service);
            
            _container.RegisterInstance(session);
            
            _container.RegisterInstance(StudioPlatform.Studio.ActiveWindow);
            
            _container.RegisterInstance(StudioPluginManager.Resolve<IActionService>());
            
            // The order given here is the order in which the conditions are enumerated when the
            // collection is injected.
            _container.Collection.Register<IGoToAlignmentCondition>(typeof(QualityCondition),
                typeof(StatusCondition), typeof(ConnectionTypeCondition), typeof(DisconnectedCondition));
            // The composite takes the IGoToAlignmentCondition collection, while a single
            // IGoToAlignmentCondition resolves to the composite itself.
            _container.Register(typeof(IGoToAlignmentCondition), typeof(GoToAlignmentConditionComposite),
                Lifestyle.Singleton);
            _container.Register<IAlignmentNavigator, Navigator>();
            
            // The control is built by hand because IEditorPreferences comes from the plugin
            // manager rather than from this container.
            _container.Register(() => new AlignmentEditorViewPartControl(session, _container.GetInstance<IEventAggregator>(),
                _container.GetInstance<IAlignmentNavigator>(), StudioPluginManager.Resolve<IEditorPreferences>()));
            
            // Both editor types resolve to the SideBySideEditor property of the one control
            // instance, so no second editor is ever created.
            _container.Register<AlignmentSideBySideEditor>(() => _container.GetInstance<AlignmentEditorViewPartControl>().SideBySideEditor, Lifestyle.Singleton);
            
            _container.Register<SideBySideEditor>(() => _container.GetInstance<AlignmentEditorViewPartControl>().SideBySideEditor, Lifestyle.Singleton);
            
            // Undo and redo operate on the Document of that same control instance.
            _container.Register<IEditableWithUndoBuffer>(() => _container.GetInstance<AlignmentEditorViewPartControl>().Document, Lifestyle.Singleton);
            
            _container.Register<IFindAndReplaceProvider, AlignmentFindAndReplaceProvider>();

            _container.Collection.Register<IKeyedRetargetableActionHandler>(typeof(CutActionHandler), typeof(CopyActionHandler), typeof(PasteActionHandler));
            // Append adds to the collection registered on the line above, so the handler order is
            // cut, copy, paste, undo, redo, find, find next, find previous.
            _container.Collection.Append<IKeyedRetargetableActionHandler, AlignmentUndoActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, AlignmentRedoActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, FindActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, FindNextActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, FindPreviousActionHandler>();
            
            _container.Register<IRetargetableActionHandlersManager, RetargetableActionHandlersManager>(Lifestyle.Singleton);
            
            _container.Register<IAlignmentEditorViewPart, AlignmentEditorViewPart>(Lifestyle.Singleton);

            // Resolves every registration once, so a wiring error throws here instead of when the
            // view part is first requested.
            _container.Verify();
        }
        /// <summary>
        /// Method to get the element with service type <c>IAlignmentEditorViewPart</c> from the container.
        /// </summary>
        /// <returns>The corresponding AlignmentEditorViewPart object from the container.</returns>
        public IAlignmentEditorViewPart GetAlignmentEditorViewPart()
        {
            return _container.GetInstance<IAlignmentEditorViewPart>();
        }

        /// <summary>
        /// Disposes the container and with it the disposable singletons it created.
        /// </summary>
        public void Dispose()
        {
            _container.Dispose();
        }
    }
}
