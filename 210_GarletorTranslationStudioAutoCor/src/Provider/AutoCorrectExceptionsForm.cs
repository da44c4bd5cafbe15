/*
 * Edits the three exception lists of one AutoCorrectSettings object in a modal dialog. Each list
 * gets its own ExceptionListControl on a tab, filled from the settings' list. Only a close with OK
 * writes the controls' lists back over the settings' properties, so Cancel, Escape or the close
 * box leave the settings as they were.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.AutoCorrect.Configuration.Model;

namespace Garletor.TranslationStudio.AutoCorrect.Provider
{
	/// <summary>
	/// The words the capitalisation corrections leave alone, a tab for each list; OK writes them back.
	/// </summary>
	internal class AutoCorrectExceptionsForm : Form
	{
		/// <summary>
		/// The caller's own object. OnFormClosing replaces its three lists in place, so the caller
		/// reads the result from the same instance it passed in.
		/// </summary>
		private readonly AutoCorrectSettings _settings;
		private readonly ExceptionListControl _firstLetter;
		private readonly ExceptionListControl _initialCaps;
		private readonly ExceptionListControl _other;

		public AutoCorrectExceptionsForm(AutoCorrectSettings settings)
		{
			_settings = settings;
			Text = StringResources.AutoCorrectExceptionsControl_ControlText_AutoCorrectExceptions;
			Width = 420;
			Height = 360;
			StartPosition = FormStartPosition.CenterParent;
			// The first tab edits SentenceCapsExceptions, the second TwoInitialCapsExceptions and
			// the third OtherExceptions; OnFormClosing must keep the same pairing of control to
			// property.
			_firstLetter = new ExceptionListControl(settings.SentenceCapsExceptions) { Dock = DockStyle.Fill };
			_initialCaps = new ExceptionListControl(settings.TwoInitialCapsExceptions) { Dock = DockStyle.Fill };
			_other = new ExceptionListControl(settings.OtherExceptions) { Dock = DockStyle.Fill };

			var tabs = new TabControl { Dock = DockStyle.Fill };
			tabs.TabPages.Add(Page(StringResources.AutoCorrectExceptionsControl_TabTitle_FirstLetter, StringResources.AutoCorrectExceptionsControl_Label_DontCorrect, _firstLetter));
			tabs.TabPages.Add(Page(StringResources.AutoCorrectExceptionsControl_TabTitle_INitial_CAps, StringResources.AutoCorrectExceptionsControl_Label_DontCorrect, _initialCaps));
			tabs.TabPages.Add(Page(StringResources.AutoCorrectExceptionsControl_TabTitle_OtherCorrections, StringResources.AutoCorrectExceptionsControl_Label_DontCorrect, _other));

			var ok = new Button { Text = StringResources.AutoCorrectExceptionsControl_Button_Ok, DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var cancel = new Button { Text = StringResources.AutoCorrectExceptionsControl_Button_Cancel, DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			// The tabs are added before the button panel, so the panel docks to the bottom first
			// and the tabs fill what remains. Because Cancel was added after OK, Cancel docks
			// rightmost with OK to its left.
			Controls.Add(tabs);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private static TabPage Page(string title, string label, Control list)
		{
			var page = new TabPage(title);
			page.Controls.Add(list);
			// The label is added after the list, so it docks to the top first and the list fills
			// the space below it.
			page.Controls.Add(new Label { Text = label, Dock = DockStyle.Top });
			return page;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// DialogResult is OK only after the OK button or Enter (the AcceptButton). Any other
			// close leaves it otherwise, and nothing is written.
			if (DialogResult == DialogResult.OK)
			{
				_settings.SentenceCapsExceptions = _firstLetter.Words;
				_settings.TwoInitialCapsExceptions = _initialCaps.Words;
				_settings.OtherExceptions = _other.Words;
			}
			base.OnFormClosing(e);
		}
	}
}
