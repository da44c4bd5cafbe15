/*
 * Internal, disposable view model for a wizard window. It holds the page list and the current
 * page, the navigation flags, and the back, next, finish, help and page-selection commands. It
 * also holds the header and title settings and raises WindowClosed. A window is attached through
 * SetWindow and a backend through SetBackendService, and InitializeNavigation, SendTelemetry and
 * NotifyClosed are its remaining operations.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.Platform.UI.Wizard.Framework
{
	internal interface IWizardWindowViewModel : IDisposable
	{
		event EventHandler<WizardUiClosedEventArgs> WindowClosed;

		bool CanBack { get; set; }
		bool CanFinish { get; set; }
		bool CanNext { get; set; }
		ICommand CommandBack { get; }
		ICommand CommandFinish { get; }
		ICommand CommandHelp { get; }
		ICommand CommandNext { get; }
		ICommand CommandSelectPage { get; }
		IWizardPageVM CurrentPage { get; }
		string FinishButtonText { get; set; }
		WizardHeaderType HeaderType { get; set; }
		string Id { get; set; }
		bool IsProcessing { get; }
		ObservableCollection<IWizardPageVM> Pages { get; set; }
		WizardProgressHeaderViewModel ProgressHeaderViewModel { get; set; }
		string WizardTitle { get; set; }

		void InitializeNavigation();

		void SendTelemetry();

		void SetBackendService(IWizardBackendService wizardBackendService);

		void SetWindow(IWizardWindow wizardWindow);

		void NotifyClosed();
	}
}
