using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.GoTo;

namespace Garletor.TranslationStudio.Editor.GoTo
{
	/// <summary>
	/// The go to dialog: the input of the go to type (a segment number) over its instruction. Go To goes to the next
	/// match and closes the dialog when there is one; Next goes to the next match and keeps it open. The input is kept
	/// in the go to preferences, for the repeat go to action.
	/// </summary>
	internal class GoToDialog : Form
	{
		private readonly IGoToControl _goToControl;
		private readonly GoToPreferences _preferences;
		private readonly Func<IGoToPredicate, bool> _goTo;

		public GoToDialog(IGoToControl goToControl, string typeName, string instruction, GoToPreferences preferences, Func<IGoToPredicate, bool> goTo)
		{
			_goToControl = goToControl;
			_preferences = preferences;
			_goTo = goTo;

			Text = StringResources.GoToAction_Name;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 130);

			var typeLabel = new Label { Text = typeName, Location = new Point(12, 12), AutoSize = true };
			var instructionLabel = new Label { Text = instruction, Location = new Point(12, 36), AutoSize = true };
			var control = (Control)goToControl;
			control.Location = new Point(12, 58);
			control.Width = 336;
			GoToButton = new Button { Text = StringResources.GoToDialog_GoTo, Location = new Point(192, 94), Size = new Size(75, 23) };
			NextButton = new Button { Text = StringResources.GoToDialog_Next, Location = new Point(272, 94), Size = new Size(75, 23) };
			GoToButton.Click += (sender, e) => GoTo(true);
			NextButton.Click += (sender, e) => GoTo(false);
			_goToControl.GoToNextRequested += (sender, e) => GoTo(false);
			Controls.AddRange(new[] { typeLabel, instructionLabel, control, GoToButton, NextButton });
			// Escape closes the dialog, as its close box does.
			KeyPreview = true;
			KeyDown += (sender, e) =>
			{
				if (e.KeyCode == Keys.Escape)
				{
					DialogResult = DialogResult.Cancel;
				}
			};

			_goToControl.LoadPreferences(_preferences);
		}

		public Button GoToButton { get; }

		public Button NextButton { get; }

		/// <summary>
		/// Goes to the next match of a valid input; with <paramref name="close"/> the dialog closes once it is found.
		/// </summary>
		private void GoTo(bool close)
		{
			if (!_goToControl.IsValid(true))
			{
				return;
			}
			_goToControl.SavePreferences(_preferences);
			if (_goTo(_goToControl.GetPredicate()) && close)
			{
				DialogResult = DialogResult.OK;
			}
		}
	}
}
