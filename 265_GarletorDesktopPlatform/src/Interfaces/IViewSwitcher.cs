/*
 * Moves between views and keeps the previous one; TrySwitchToProjectsView reports whether the
 * switch happened.
 */
namespace Garletor.Desktop.Platform.Interfaces
{
	public interface IViewSwitcher
	{
		IView PreviousView { get; }

		void SwitchToPreviousView();

		void SwitchToEditorView();

		void TryRestorePreviousView();

		bool TrySwitchToProjectsView();

		void CheckActiveViewOnWindowClose();
	}
}
