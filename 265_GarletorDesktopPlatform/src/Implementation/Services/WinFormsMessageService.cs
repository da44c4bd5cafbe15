/*
 * Shows message boxes and a question dialog for information, warnings, errors and questions, and
 * hands back what the user chose. Overloads without a caption fill in a standard title from
 * StringResources and forward to a fuller overload, so the display work sits in a few methods.
 * Every dialog is bracketed by publishing a hide-splash event before it opens and a show-splash
 * event after it closes, through the shared event aggregator. Plain boxes go through
 * IWinFormsMessageBox, while AskQuestion goes through the display service with a
 * QuestionDialogData object that carries the answer back.
 */
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Dialogs;
using Garletor.Desktop.Platform.Implementation.Utils;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// The four collaborators are injected once in the constructor and are never replaced
	/// afterwards.
	/// </summary>
	public class WinFormsMessageService : AbstractService, IMessageService
	{
		/// <summary>
		/// Receives the splash-screen hide and show events published around each dialog.
		/// </summary>
		private readonly IEventAggregator _eventAggregator;
		private readonly IUserSettingsService _userSettingsService;
		/// <summary>
		/// Shows the plain message boxes; its DialogResult is what the DialogResult methods return.
		/// </summary>
		private readonly IWinFormsMessageBox _messageBox;
		/// <summary>
		/// Opens the custom question window, used only by AskQuestion.
		/// </summary>
		private readonly IDisplayService _displayService;
		private ISettingsGroup _settings;

		public WinFormsMessageService(IEventAggregator eventAggregator, IUserSettingsService userSettingsService,
			IWinFormsMessageBox messageBox, IDisplayService displayService)
		{
			_eventAggregator = eventAggregator;
			_userSettingsService = userSettingsService;
			_messageBox = messageBox;
			_displayService = displayService;
		}

		public void ShowInformation(string text)
		{
			ShowInformation(text, StringResources.MessageService_InformationTitle);
		}

		public void ShowInformation(string text, string caption)
		{
			ShowInformation(text, caption, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The splash screen is hidden while the modal box is open and shown again once the user
		/// closes it; the other dialog methods keep the same hide, show, restore order.
		/// </summary>
		public void ShowInformation(string text, string caption, MessageBoxIcon icon)
		{
			HideSplashScreen();
			_messageBox.Show(text, caption, MessageBoxButtons.OK, icon);
			ShowSplashScreen();
		}

		public void ShowInformation(IWin32Window owner, string text)
		{
			ShowInformation(owner, text, StringResources.MessageService_InformationTitle);
		}

		public void ShowInformation(IWin32Window owner, string text, string caption)
		{
			HideSplashScreen();
			_messageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			ShowSplashScreen();
		}

		/// <summary>
		/// Returns whatever DialogResult the message box reports for the Yes, No and Cancel
		/// buttons.
		/// </summary>
		public DialogResult ShowYesNoCancelInformation(string text, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
			ShowSplashScreen();
			return result;
		}

		public DialogResult ShowYesNoInformation(IWin32Window owner, string text)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, text, StringResources.MessageService_InformationTitle,
				MessageBoxButtons.YesNo, MessageBoxIcon.Information);
			ShowSplashScreen();
			return result;
		}

		/// <summary>
		/// The error title is fixed here; there is no overload that takes a caption for OK and
		/// Cancel errors.
		/// </summary>
		public DialogResult ShowOkCancelError(IWin32Window owner, string text)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, text, StringResources.MessageService_ErrorTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
			ShowSplashScreen();
			return result;
		}

		public DialogResult ShowYesNoError(IWin32Window owner, string text)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, text, StringResources.MessageService_ErrorTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
			ShowSplashScreen();
			return result;
		}

		/// <summary>
		/// Fills in the warning title and forwards to the overload that takes a caption.
		/// </summary>
		public DialogResult ShowYesNoWarning(IWin32Window owner, string text)
		{
			return ShowYesNoWarning(owner, text, StringResources.MessageService_WarningTitle);
		}

		public DialogResult ShowYesNoWarning(IWin32Window owner, string text, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			ShowSplashScreen();
			return result;
		}

		public DialogResult ShowYesNoCancelWarning(IWin32Window owner, string text)
		{
			return ShowYesNoCancelWarning(owner, text, StringResources.MessageService_WarningTitle);
		}

		public DialogResult ShowYesNoCancelWarning(IWin32Window owner, string text, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			ShowSplashScreen();
			return result;
		}

		/// <summary>
		/// Unlike ShowInformation(string), which shows a box with no owner, this looks up the
		/// current window through GetDefaultOwner and uses it as owner.
		/// </summary>
		public void ShowError(string text)
		{
			ShowError(GetDefaultOwner(), text);
		}

		public void ShowError(string text, string caption)
		{
			ShowError(GetDefaultOwner(), text, caption);
		}

		public void ShowError(IWin32Window owner, string text)
		{
			ShowError(owner, text, StringResources.MessageService_ErrorTitle);
		}

		/// <summary>
		/// All four ShowError overloads end here; the box's result is dropped because only OK is
		/// offered.
		/// </summary>
		public void ShowError(IWin32Window owner, string text, string caption)
		{
			HideSplashScreen();
			_messageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			ShowSplashScreen();
		}

		public DialogResult AskYesNoQuestion(string question)
		{
			return AskYesNoQuestion(question, StringResources.MessageService_QuestionTitle);
		}

		/// <summary>
		/// Shows the question with Yes and No buttons and no owner; the owner overloads follow
		/// below.
		/// </summary>
		public DialogResult AskYesNoQuestion(string question, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			ShowSplashScreen();
			return result;
		}

		public DialogResult AskYesNoQuestion(IWin32Window owner, string question)
		{
			return AskYesNoQuestion(owner, question, StringResources.MessageService_QuestionTitle);
		}

		public DialogResult AskYesNoQuestion(IWin32Window owner, string question, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			ShowSplashScreen();
			return result;
		}

		public DialogResult AskYesNoCancelQuestion(IWin32Window owner, string question)
		{
			return AskYesNoCancelQuestion(owner, question, StringResources.MessageService_QuestionTitle);
		}

		public DialogResult AskYesNoCancelQuestion(IWin32Window owner, string question, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, question, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			ShowSplashScreen();
			return result;
		}

		/// <summary>
		/// Shows the text under the fixed warning title with OK and Cancel buttons and returns the
		/// choice.
		/// </summary>
		public DialogResult ShowOkCancelWarning(IWin32Window owner, string question)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, question, StringResources.MessageService_WarningTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			ShowSplashScreen();
			return result;
		}

		public DialogResult ShowOkCancelWarning(string question, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(question, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			ShowSplashScreen();
			return result;
		}

		public DialogResult ShowWarning(string warning)
		{
			return ShowWarning(warning, StringResources.MessageService_WarningTitle);
		}

		/// <summary>
		/// Both ShowWarning forms with a caption return the box's result even though only an OK
		/// button is offered.
		/// </summary>
		public DialogResult ShowWarning(string warning, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(warning, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			ShowSplashScreen();
			return result;
		}

		public DialogResult ShowWarning(IWin32Window owner, string warning)
		{
			return ShowWarning(owner, warning, StringResources.MessageService_WarningTitle);
		}

		public DialogResult ShowWarning(IWin32Window owner, string warning, string caption)
		{
			HideSplashScreen();
			DialogResult result = _messageBox.Show(owner, warning, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			ShowSplashScreen();
			return result;
		}

		/// <summary>
		/// Builds a QuestionDialogData, has the display service show a window bound to it, then
		/// reads the answer back from the same object, which is the only channel for the result.
		/// DontAskAgain stays false and ShouldShowDontAskAgainCheck keeps its default of true,
		/// since neither is set here.
		/// </summary>
		public Buttons AskQuestion(IWin32Window owner, string question, Buttons buttons)
		{
			HideSplashScreen();
			QuestionDialogData data = new QuestionDialogData
			{
				DialogTitle = StringResources.MessageService_WarningTitle,
				Question = question,
				Buttons = buttons
			};
			_displayService.ShowDialog<IWindow<QuestionDialogData>, QuestionDialogData>(data);
			ShowSplashScreen();
			// ClickedButton holds whatever the dialog wrote into data before ShowDialog returned.
			return data.ClickedButton;
		}

		protected override void OnStart()
		{
			base.OnStart();
			_settings = _userSettingsService.UserSettings.GetSettingsGroup("MessageService");
		}

		/// <summary>
		/// Publishes a HideSplashScreenEvent; each dialog method calls this before showing and
		/// pairs it with ShowSplashScreen afterwards.
		/// </summary>
		protected void HideSplashScreen()
		{
			_eventAggregator.Publish(new HideSplashScreenEvent());
		}

		/// <summary>
		/// Publishes a ShowSplashScreenEvent to restore the splash screen once a dialog has closed.
		/// </summary>
		protected void ShowSplashScreen()
		{
			_eventAggregator.Publish(new ShowSplashScreenEvent());
		}

		/// <summary>
		/// Returns the native window of the current context, or null when no context window is set,
		/// in which case ShowError passes a null owner to the message box.
		/// </summary>
		private IWin32Window GetDefaultOwner()
		{
			return Context.Window?.NativeWindow;
		}
	}
}
