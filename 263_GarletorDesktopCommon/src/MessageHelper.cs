/*
 * Static helpers for message boxes and question dialogs with localized titles. The static
 * constructor loads every title from resources once and installs a default error display.
 * Exception-based errors go through the replaceable ErrorDisplay, while text-based ones call
 * MessageBox directly. The optional warning and question methods store an answer in UserSettings
 * under a key the caller gives, and on later calls they return it without showing anything.
 * GetOptionalQuestionAnswer and SetOptionalQuestionAnswer read and change that stored answer.
 */
using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class MessageHelper
	{
		static string ERROR_TITLE;
		static string QUESTION_TITLE;
		static string WARNING_TITLE;
		static string INFORMATION_TITLE;
		static string WARNING_DONTSHOWWARNINGAGAIN;

		/// <summary>
		/// The three-argument overload shows only the given message and not the exception's text;
		/// the two-argument overload shows ex.Message.
		/// </summary>
		public class DefaultErrorDisplay : IErrorDisplay
		{
			public void ShowError(IWin32Window owner, Exception ex, string message) 
			{
				MessageBox.Show(owner, message, ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			public void ShowError(IWin32Window owner, Exception ex) 
			{
				MessageBox.Show(owner, ex.Message, ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Every Exception-based ShowError overload delegates here, so assigning another
		/// IErrorDisplay changes how all exceptions are reported.
		/// </summary>
		static IErrorDisplay _errorDisplay;

		static MessageHelper() 
		{
			ERROR_TITLE = ResourceHelper.GetString(typeof(MessageHelper), "MessageHelper.ErrorTitle");
			QUESTION_TITLE = ResourceHelper.GetString(typeof(MessageHelper), "MessageHelper.QuestionTitle");
			WARNING_TITLE= ResourceHelper.GetString(typeof(MessageHelper), "MessageHelper.WarningTitle");
			INFORMATION_TITLE = ResourceHelper.GetString(typeof(MessageHelper), "MessageHelper.InformationTitle");
			WARNING_DONTSHOWWARNINGAGAIN = ResourceHelper.GetString(typeof(MessageHelper), "MessageHelper.DontShowWarningAgain");

			_errorDisplay = new DefaultErrorDisplay();
		}

		public static IErrorDisplay ErrorDisplay 
		{ 
			get 
			{
				return _errorDisplay;
			} 
			set 
			{
				_errorDisplay = value;
			}
		}

		/// <summary>
		/// A null owner shows a box that has no owner window.
		/// </summary>
		public static void ShowError(string text) 
		{
			ShowError(null, text);
		}

		public static void ShowInformation(IWin32Window owner, string text)
		{
			MessageBox.Show(
				owner, 
				text, INFORMATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	
		/// <summary>
		/// Plain-text errors bypass ErrorDisplay, so replacing it does not affect them.
		/// </summary>
		public static void ShowError(IWin32Window owner, string text) 
		{
			MessageBox.Show(
				owner, 
				text, ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		public static DialogResult ShowOkCancelError(IWin32Window owner, string text) 
		{
			return MessageBox.Show(
				owner, 
				text, ERROR_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
		}
		public static DialogResult ShowYesNoCancelError(IWin32Window owner, string text) 
		{
			return MessageBox.Show(
				owner, 
				text, ERROR_TITLE, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
		}

		/// <summary>
		/// The resource is looked up against the owner's runtime type, so owner must be non-null.
		/// </summary>
		public static void ShowLocalizedError(IWin32Window owner, string resourceKey) 
		{
			ShowError(owner, ResourceHelper.GetString(owner.GetType(), resourceKey));
		}

		public static void ShowError(Exception ex) 
		{
			ShowError(null, ex);
		}
	
		public static void ShowError(IWin32Window owner, Exception ex) 
		{

			ErrorDisplay.ShowError(owner, ex);
		}
	
		public static void ShowError (IWin32Window owner, Exception ex, string message) 
		{
			ErrorDisplay.ShowError (owner, ex, message);
		}
	
		public static DialogResult AskYesNoQuestion (IWin32Window owner, string question) 
		{
			return MessageBox.Show (
				owner, 
				question, QUESTION_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		} 
	
		public static DialogResult AskYesNoCancelQuestion (IWin32Window owner, string question) 
		{
			return MessageBox.Show (
				owner, 
				question, QUESTION_TITLE, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		} 
	
		public static DialogResult ShowOkCancelWarning(IWin32Window owner, string question) 
		{
			return MessageBox.Show (
				owner, 
				question, WARNING_TITLE, MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
		} 
	
		public static DialogResult ShowWarning(IWin32Window owner, string warning) 
		{
			return MessageBox.Show (
				owner, 
				warning, WARNING_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult ShowOptionalWarning (IWin32Window owner, string warning, string answerUserSettingsKey) 
		{
			// A stored answer short-circuits the dialog; the stored object is cast back to
			// DialogResult.
			object res = UserSettings.Get (answerUserSettingsKey);
			if (res != null) 
			{
				return (DialogResult) res;
			}
			using (QuestionDialog dlg = new QuestionDialog()) 
			{
				dlg.Text = WARNING_TITLE;
				dlg.Question = warning;
				dlg.DontAskAgainString = WARNING_DONTSHOWWARNINGAGAIN;
				dlg.ButtonPanel.Buttons = Buttons.OK;
				DialogResult r = dlg.ShowDialog (owner);
				// Unlike AskOptionalQuestion, the warning stores whatever result the dialog
				// returned once the box is ticked.
				if (dlg.DontAskAgain) 
				{
					UserSettings.Set (answerUserSettingsKey, r);
				}
				return r;
			}			
		}

		public static DialogResult AskOptionalQuestion (IWin32Window owner, string question, string answerUserSettingsKey, Buttons buttons) 
		{
			object res = UserSettings.Get (answerUserSettingsKey);
			if (res != null) 
			{
				return (DialogResult) res;
			}
			using (QuestionDialog dlg = new QuestionDialog()) 
			{
				dlg.Question = question;
				dlg.ButtonPanel.Buttons = buttons;
				DialogResult r = dlg.ShowDialog (owner);
				// A Cancel is never remembered, so the question is asked again next time even if
				// the box was ticked.
				if (r != DialogResult.Cancel) 
				{
					if (dlg.DontAskAgain) 
					{
						UserSettings.Set (answerUserSettingsKey, r);
					}
				}
				return r;
			}			
		}

		/// <summary>
		/// Cancel doubles as the "nothing stored" answer, so a caller cannot tell a stored Cancel
		/// from a missing key.
		/// </summary>
		public static DialogResult GetOptionalQuestionAnswer (string answerUserSettingsKey) 
		{
			object res = UserSettings.Get (answerUserSettingsKey);
			if (res != null) 
			{
				return (DialogResult) res;
			} 
			else 
			{
				return DialogResult.Cancel;
			}
		}

		public static void SetOptionalQuestionAnswer (string answerUserSettingsKey, DialogResult res) 
		{
			// Passing Cancel removes the key, so the next optional question or warning with this
			// key shows its dialog again.
			if (res != DialogResult.Cancel) 
			{
				UserSettings.Set (answerUserSettingsKey, res);
			} 
			else 
			{
				UserSettings.Remove (answerUserSettingsKey);
			}
		}
	}
}
