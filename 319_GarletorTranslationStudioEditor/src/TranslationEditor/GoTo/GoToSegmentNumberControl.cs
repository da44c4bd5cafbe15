/*
 * Holds a one-line text box for a segment number inside the go to dialog. It checks the text,
 * turns it into a segment number predicate and keeps it in the go to preferences. Pressing Enter
 * raises GoToNextRequested so the owner can run the search. Text is trimmed before it becomes a
 * predicate or is saved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using Garletor.TranslationStudio.Editor.GoTo;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.GoTo
{
	/// <summary>
	/// The go to dialog's input of a segment number (such as "12" or "12 a"); Enter asks to go to the next match.
	/// </summary>
	internal class GoToSegmentNumberControl : UserControl, IGoToControl
	{
		private readonly IMessageService _messageService;

		public GoToSegmentNumberControl(IMessageService messageService)
		{
			_messageService = messageService;
			SegmentNumberTextBox = new TextBox { Dock = DockStyle.Top };
			SegmentNumberTextBox.KeyDown += SegmentNumberTextBox_KeyDown;
			Controls.Add(SegmentNumberTextBox);
			// Sizes the control to the text box, so it takes up one line in the dialog.
			Height = SegmentNumberTextBox.Height;
		}

		public event EventHandler<EventArgs> GoToNextRequested;

		public TextBox SegmentNumberTextBox { get; }

		/// <summary>
		/// A segment number holds at least one digit.
		/// </summary>
		public bool IsValid(bool showMessage)
		{
			// Any digit anywhere is enough: "12 a" and "a1" pass, while "" and "a" fail; reading
			// the number is left to the predicate.
			var valid = SegmentNumberTextBox.Text.Any(char.IsDigit);
			if (!valid && showMessage)
			{
				_messageService.ShowWarning(StringResources.GoToSegmentNumberControl_InvalidSegmentNumber);
			}
			return valid;
		}

		public IGoToPredicate GetPredicate()
		{
			// Trims the text, so " 12 " and "12" give the same predicate.
			return new GoToSegmentNumberPredicate(SegmentNumberTextBox.Text.Trim());
		}

		public void LoadPreferences(GoToPreferences preferences)
		{
			SegmentNumberTextBox.Text = preferences.SegmentNumber;
		}

		public void SavePreferences(GoToPreferences preferences)
		{
			// Marks number as the chosen go to type along with the number itself.
			preferences.GoToType = GoToType.Number;
			preferences.SegmentNumber = SegmentNumberTextBox.Text.Trim();
		}

		private void SegmentNumberTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Suppressing the key press stops Enter from reaching the text box as a keystroke,
				// so the dialog handles it only as a go to next request.
				e.SuppressKeyPress = true;
				GoToNextRequested?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
