/*
 * Builds a separate SimpleInjector container for one side-by-side editor. It wires the view's
 * editor, its undo-buffer document, shared global services, a find-and-replace provider and a list
 * of keyed action handlers into a RetargetableActionHandlersManager. Callers construct the root,
 * call RegisterDependencies once with the view, and only then call GetHandlersManager. Dispose
 * releases the container along with what it created.
 */
using System;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.RetargetableActions;
using Garletor.TranslationStudio.Editor.FindAndReplace;
using Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers;
using SimpleInjector;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Used to initialize a new SideBySideEditor instance with in instance specific configuration of it's dependencies
    /// </summary>
    public class SideBySideEditorCompositionRoot : IDisposable
    {
        private readonly Container _container;

        public SideBySideEditorCompositionRoot()
        {
            // Singleton is the default lifestyle, so each registration without an explicit
            // lifestyle yields one shared instance for this editor only. Auto-verification is off,
            // so the explicit Verify call is the only check. Unregistered concrete types may be
            // resolved, which lets the concrete handler classes be built without registering them
            // one by one.
            _container = new Container
            {
                Options =
                {
                    DefaultLifestyle = Lifestyle.Singleton,
                    EnableAutoVerification = false,
                    ResolveUnregisteredConcreteTypes = true
                }
            };
        }

        public void RegisterDependencies(SideBySideDocumentEditingView editingView)
        {
            //IEditorService is generic and used when this SideBySideEditor instance is in the application focus, we want focus to be set to this instance
            IEditorService editorService = StudioPluginManager.Resolve<IEditorService>();
            // These delegates capture editingView. They are first run when Verify resolves each
            // registration, so the view's SideBySideEditor and DocumentImpl must already be set
            // before this method is called.
            _container.Register(() => editingView);
            _container.Register<SideBySideEditor>(() => editingView.SideBySideEditor);
            _container.Register<IEditableWithUndoBuffer>(() => editingView.DocumentImpl, Lifestyle.Singleton);
            _container.Register(() => editorService);
            _container.Register<IMessageService>(()=> GlobalServices.MessageService);
            _container.Register<IJobService>(() => GlobalServices.JobService);
            _container.Register<IFindAndReplaceProvider, FindAndReplaceProvider>();
            
            // when we register a handler for a new editor action register it here
            _container.Collection.Append<IKeyedRetargetableActionHandler, CopyActionHandler>();
            // Collection.Append keeps the order of these calls, so the handler collection lists
            // Copy first and Replace last.
            _container.Collection.Append<IKeyedRetargetableActionHandler, CutActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, PasteActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, SelectAllActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, ConcordanceSearchActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, UndoActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, RedoActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, FindNextActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, FindPreviousActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, FindActionHandler>();
            _container.Collection.Append<IKeyedRetargetableActionHandler, ReplaceActionHandler>();
            
            _container.Register<IRetargetableActionHandlersManager, RetargetableActionHandlersManager>(Lifestyle.Singleton);

            // Verify builds every registration right away. A handler whose constructor needs an
            // unregistered abstraction throws here, not when an editor action is first used.
            _container.Verify();
        }

        public RetargetableActionHandlersManager GetHandlersManager()
        {
            // Only the IRetargetableActionHandlersManager interface is registered, so this
            // concrete request relies on ResolveUnregisteredConcreteTypes. RegisterDependencies
            // must have run first.
            return _container.GetInstance<RetargetableActionHandlersManager>();
        }

        public void Dispose()
        {
            // Disposing the container also disposes the disposable singletons it created.
            _container?.Dispose();
        }
    }
}
