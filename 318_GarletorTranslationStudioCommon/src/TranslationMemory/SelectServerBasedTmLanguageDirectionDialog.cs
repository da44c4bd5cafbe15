using System.Linq;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Picks one language direction of a server memory, listed with the count of its units; OK is taken only with a
	/// direction picked.
	/// </summary>
	public class SelectServerBasedTmLanguageDirectionDialog : Form
	{
		private readonly LanguageDirectionWithCountsControl _languageDirectionsControl;
		private ServerBasedTranslationMemory _translationMemory;

		public SelectServerBasedTmLanguageDirectionDialog()
		{
			// Shows a server memory's language directions with their unit counts and lets the user
			// pick one. Setting TranslationMemory puts the memory's name in the title and passes
			// the memory to the list control. SelectedLanguageDirection maps the first selected
			// pair back to that memory's own direction object. On closing with OK, a handler
			// refuses to close while that lookup gives null, so an OK result means a direction
			// resolved at closing time.
			Width = 500;
			Height = 350;
			StartPosition = FormStartPosition.CenterParent;
			// Turns on the unit-count column, which the grid control hides by default.
			_languageDirectionsControl = new LanguageDirectionWithCountsControl { Dock = DockStyle.Fill, ShowTranslationUnitColumn = true };
			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(cancelButton);
			Controls.Add(_languageDirectionsControl);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			FormClosing += DialogClosing;
		}

		/// <summary>The memory whose directions are listed.</summary>
		public ServerBasedTranslationMemory TranslationMemory
		{
			get { return _translationMemory; }
			set
			{
				_translationMemory = value;
				Text = value?.Name;
				_languageDirectionsControl.TranslationMemory = value;
			}
		}

		/// <summary>The memory's direction picked; null when none is.</summary>
		public ITranslationMemoryLanguageDirection SelectedLanguageDirection =>
			_translationMemory?.GetLanguageDirection(_languageDirectionsControl.SelectedLanguageDirections.FirstOrDefault());

		private void DialogClosing(object sender, FormClosingEventArgs e)
		{
			// Only an OK close is checked. Cancel, Escape or the close box close freely. The value
			// is null when no memory is set or the memory gives no direction for the first
			// selected pair.
			if (DialogResult == DialogResult.OK && SelectedLanguageDirection == null)
			{
				MessageBox.Show(this, StringResources.SelectServerBasedTmLanguageDirectionDialog_Error_NoLanguageDirectionSelected, Text);
				// Cancelling the close keeps the dialog open with DialogResult OK still set, until
				// the user picks a direction or cancels.
				e.Cancel = true;
			}
		}
	}
}
