/*
 * Base for view actions tied to the translation memory manager view, whose state follows whether a
 * folder is selected in that view's explorer. Once the view initialises, the action subscribes to
 * the explorer's selection changes and re-evaluates on each one. Subclasses can override
 * ShouldEnable to add stricter checks.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public abstract class AbstractTranslationMemoryExplorerSelectedFolderAction : AbstractViewAction
    {
        protected AbstractTranslationMemoryExplorerSelectedFolderAction(IStudioWindow studioWindow, ITranslationMemoryManagementService service)
            : base(studioWindow)
        {
            Service = service;
        }

        protected ITranslationMemoryManagementService Service { get; }

        protected override string ViewId => "TranslationMemoryManagerView";

        protected override void OnInitView(IView view)
        {
            Service.TranslationMemoryManagerView.TranslationMemoryExplorer.SelectedNodeChanged += TranslationMemoryExplorer_SelectedNodeChanged;

            // Sets the initial state, because nothing is evaluated until the selection next
            // changes.
            UpdateAction();
        }

        private void UpdateAction()
        {
            // Enabled and Available get the same value, so with no folder selected the action is
            // both disabled and hidden.
            Enabled = Available = ShouldEnable();
        }

        protected virtual bool ShouldEnable()
        {
            return SelectedFolder != default(TmExplorerFolder);
        }

        public TmExplorerFolder SelectedFolder => TranslationMemoryExplorer.SelectedFolder;

        public ITranslationMemoryExplorer TranslationMemoryExplorer => Service.TranslationMemoryManagerView.TranslationMemoryExplorer;

        private void TranslationMemoryExplorer_SelectedNodeChanged(object sender, EventArgs e)
        {
            UpdateAction();
        }
    }
}
