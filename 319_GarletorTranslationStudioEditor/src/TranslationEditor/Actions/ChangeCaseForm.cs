/*
 * Builds a fixed-size modal dialog with one radio button per text case, each button holding its
 * TextCase in Tag, and SelectedCase reads and writes the choice through those tags. The
 * constructor creates and adds the buttons before it assigns SelectedCase, because the setter
 * works only on buttons that already exist in _caseButtons. The caller reads SelectedCase after
 * the dialog closes with OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.TranslationStudio.Common.Editing;
using DesktopEditorContentRange = Garletor.DesktopEditor.EditorApi.ContentRange;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// The change case dialog (ChangeCaseAction): the case the target selection's text is to take, the one the text
	/// suggests (FilterFrameworkUtilities.SuggestTextCase) chosen at first; OK keeps the choice in SelectedCase.
	/// </summary>
	internal class ChangeCaseForm : Form
	{
		private readonly RadioButton[] _caseButtons;

		public ChangeCaseForm(DesktopEditorContentRange selection)
		{
			Text = StringResources.ChangeCaseAction;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(240, 170);

			_caseButtons = new[]
			{
				CaseButton(TextCase.Lowercase, "lowercase", 0),
				CaseButton(TextCase.Uppercase, "UPPERCASE", 1),
				CaseButton(TextCase.Title, "Title Case", 2),
				CaseButton(TextCase.Togglecase, "tOGGLE cASE", 3)
			};
			Controls.AddRange(_caseButtons);

			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(74, 135), Size = new Size(75, 23) };
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(155, 135), Size = new Size(75, 23) };
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;

			// With no selection, uppercase is preselected; with one, the case the selection's text
			// suggests is checked.
			SelectedCase = selection != null ? FilterFrameworkUtilities.SuggestTextCase(selection) : TextCase.Uppercase;
		}

		/// <summary>
		/// The case chosen.
		/// </summary>
		public TextCase SelectedCase
		{
			get
			{
				foreach (var button in _caseButtons)
				{
					if (button.Checked)
					{
						return (TextCase)button.Tag;
					}
				}
				// Reached when no button is checked, for example when the assigned case matches
				// none of the four tags, so the getter still returns a case.
				return TextCase.Uppercase;
			}
			set
			{
				foreach (var button in _caseButtons)
				{
					// Every button is written, not just the match, so a value with no button
					// leaves all of them unchecked.
					button.Checked = (TextCase)button.Tag == value;
				}
			}
		}

		private static RadioButton CaseButton(TextCase textCase, string text, int index)
		{
			// Buttons stack 28 pixels apart from y 12, so index 3 sits at y 96, above the OK and
			// Cancel buttons at y 135.
			return new RadioButton { Text = text, Tag = textCase, Location = new Point(12, 12 + index * 28), AutoSize = true };
		}
	}
}
