/*
 * Changes a Studio window's active view and remembers the last non-editor view so the editor can
 * switch back to it. It also records the view that was active when the window closed, so a later
 * restore can reopen it. CheckActiveViewOnWindowClose has to run before TryRestorePreviousView,
 * which looks up that stored id.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.TranslationStudio.Common.Helpers
{
    /**
     * <summary>Handles the switching between Studio application's views.</summary>
     */
    public class ViewSwitcher : IViewSwitcher
    {
        public IView PreviousView { get; private set; }

        public bool IsEditorActiveOnWindowClose
        {
            get { return _activeViewIdOnWindowClose == "EditorView"; }
        }

        private readonly IStudioWindow _window;
        private string _activeViewIdOnWindowClose;

        public ViewSwitcher(IStudioWindow window)
        {
            _window = window;
        }

        public void CheckActiveViewOnWindowClose()
        {
            _activeViewIdOnWindowClose = _window.ActiveView.Id;
        }

        public void SwitchToEditorView()
        {
            // Switching while the editor is already active keeps the earlier PreviousView instead
            // of replacing it with the editor.
            if (_window.ActiveView.Id != "EditorView")
            {
                PreviousView = _window.ActiveView;
            }

            _window.ActiveView = _window.Views["EditorView"];
        }

        public void SwitchToPreviousView()
        {
            // Falls back to FilesView when no view was remembered, or when it is no longer
            // available or enabled.
            if (PreviousView == null || !PreviousView.Available || !PreviousView.Enabled)
            {
                _window.ActiveView = _window.Views["FilesView"];
            }
            else
            {
                _window.ActiveView = _window.Views[PreviousView.Id];
            }
        }

        public void TryRestorePreviousView()
        {
            var checkedView = _window.Views[_activeViewIdOnWindowClose];

            // The editor is never restored. Any other view is restored only while it is still
            // available and enabled.
            if (!IsEditorActiveOnWindowClose && checkedView.Available && checkedView.Enabled)
            {
                _window.ActiveView = checkedView;
            }
        }

        public bool TrySwitchToProjectsView()
        {
            // Returns false without switching when ManagerView or ProjectsView is already active.
            if (_window.IsActiveView("ManagerView") || _window.IsActiveView("ProjectsView")) return false;

            _window.ActiveView = _window.Views["ProjectsView"];

            return true;
        }
    }
}
