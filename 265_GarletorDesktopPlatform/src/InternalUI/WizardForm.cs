using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.InternalUI
{
	/// <summary>
	/// Chooses which button Enter presses; None leaves Enter with no default button.
	/// </summary>
	internal enum WizardAcceptButton
	{
		/// <summary>
		/// No button responds to Enter.
		/// </summary>
		None,
		/// <summary>
		/// Enter advances to the next page.
		/// </summary>
		Next,
		/// <summary>
		/// Enter completes the wizard.
		/// </summary>
		Finish
	}

	/// <summary>
	/// Contract for the wizard window. Page controls, header text and button states are set by the
	/// caller, and each button press reaches it as an event.
	/// </summary>
	internal interface IWizardForm : IDialog, IDisposable
	{
		/// <summary>
		/// Raised when the Next button is pressed.
		/// </summary>
		event CancelEventHandler Next;

		/// <summary>
		/// Raised when the Back button is pressed.
		/// </summary>
		event CancelEventHandler Back;

		/// <summary>
		/// Raised when the Cancel button is pressed.
		/// </summary>
		event CancelEventHandler Cancel;

		/// <summary>
		/// Raised when the Finish button is pressed.
		/// </summary>
		event CancelEventHandler Finish;

		/// <summary>
		/// Raised when the wizard form is closing.
		/// </summary>
		event CancelEventHandler Closing;

		/// <summary>
		/// Raised when the wizard form has been closed.
		/// </summary>
		event EventHandler Closed;

		/// <summary>
		/// Raised when the Help button is pressed.
		/// </summary>
		event EventHandler Help;

		/// <summary>
		/// Gets and sets the title of the wizard form
		/// </summary>
		string Title { get; set; }

		/// <summary>
		/// Gets and sets the wizard form icon
		/// </summary>
		Icon Icon { get; set; }

		/// <summary>
		/// Gets and sets the subpage wizard control
		/// </summary>
		Control CurrentPageControl { get; set; }

		/// <summary>
		/// Gets and sets whether to show the wizard header or not.
		/// </summary>
		bool ShowHeader { get; set; }

		/// <summary>
		/// Gets and sets the title of the wizard subpage.
		/// </summary>
		string PageTitle { get; set; }

		/// <summary>
		/// Gets and sets the sub title of the wizard subpage.
		/// </summary>
		string PageSubTitle { get; set; }

		/// <summary>
		/// Gets and sets the icon of the wizard subpage.
		/// </summary>
		Icon PageIcon { get; set; }

		/// <summary>
		/// Gets and sets whether the Next button is enabled or not.
		/// </summary>
		bool NextButtonEnabled { get; set; }

		/// <summary>
		/// Gets and sets whether the Cancel button is enabled or not.
		/// </summary>
		bool CancelButtonEnabled { get; set; }

		/// <summary>
		/// Gets and sets whether the Back button is enabled or not.
		/// </summary>
		bool BackButtonEnabled { get; set; }

		/// <summary>
		/// Gets and sets whether the Finish button is enabled or not.
		/// </summary>
		bool FinishButtonEnabled { get; set; }

		/// <summary>
		/// Gets and sets the Finish buttons's text. 
		/// </summary>
		string FinishButtonText { get; set; }

		/// <summary>
		/// Gets and sets the default accept button (the one that is pressed when you type enter).
		/// </summary>
		WizardAcceptButton DefaultButton { get; set; }

		/// <summary>
		/// Shows the wizard form with the given owner.
		/// </summary>
		void Show(IWin32Window owner);

		/// <summary>
		/// Closes the wizard form with the given result.
		/// </summary>
		void Close(DialogResult result);
	}
}
