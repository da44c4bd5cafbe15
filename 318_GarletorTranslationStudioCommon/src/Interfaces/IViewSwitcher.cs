/*
 * Switches between views and remembers the previous one so it can be restored or returned to.
 */
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Common.Interfaces
{
    public interface IViewSwitcher
    {
        IViewReference PreviousViewReference { get; }
        void SwitchToPreviousView();
        void SwitchToEditorView();
        void TryRestorePreviousView();
        bool TrySwitchToProjectsView();
        void CheckActiveViewOnWindowClose();
    }
}
