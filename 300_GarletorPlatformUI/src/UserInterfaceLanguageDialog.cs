/*
 * Dialog that lists the application's user interface languages in a drop-down and lets the user
 * pick one. The caller fills the list with SetAvailableUILanguages, may then preselect a culture
 * through SelectedUICultureInfo, and reads that property again after the dialog closes. The Help
 * button and F1 open the same help topic through the help service.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Lets the user pick the language of the application's user interface from the languages
	/// it is available in.
	/// </summary>
	internal class UserInterfaceLanguageDialog : Form, IUserInterfaceLanguageDialog
	{
		private readonly IHelpService _helpService;
		private readonly Label _label;
		private readonly ComboBox _languagesComboBox;
		private readonly ButtonPanel _buttonPanel;

		public UserInterfaceLanguageDialog(IHelpService helpService)
		{
			_helpService = helpService;

			Text = StringResources.UserInterfaceLanguageDialog_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowIcon = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 110);

			_label = new Label
			{
				Name = "_label",
				Text = StringResources.UserInterfaceLanguageDialog_Label,
				Location = new Point(12, 12),
				Size = new Size(336, 18)
			};
			_languagesComboBox = new ComboBox
			{
				Name = "_languagesComboBox",
				DropDownStyle = ComboBoxStyle.DropDownList,
				DisplayMember = nameof(Language.DisplayName),
				Location = new Point(12, 34),
				Width = 336
			};
			_buttonPanel = new ButtonPanel
			{
				Name = "_buttonPanel",
				Buttons = Buttons.OKCancelHelp,
				Dock = DockStyle.Bottom
			};
			_buttonPanel.ButtonClicked += ButtonPanel_ButtonClicked;

			Controls.Add(_languagesComboBox);
			Controls.Add(_label);
			Controls.Add(_buttonPanel);
			// Enter and Esc act on the panel's OK and Cancel buttons.
			AcceptButton = _buttonPanel.GetButton(Buttons.OK);
			CancelButton = _buttonPanel.GetButton(Buttons.Cancel);
		}

		/// <summary>
		/// The culture of the language selected; setting it selects the language of that culture,
		/// if it is one of those available.
		/// </summary>
		public CultureInfo SelectedUICultureInfo
		{
			// Null when nothing is selected.
			get { return (_languagesComboBox.SelectedItem as Language)?.CultureInfo; }
			set
			{
				// Only the items already in the list are searched, so set this after
				// SetAvailableUILanguages. With no matching culture, or a null value,
				// FirstOrDefault gives null and the selection is cleared.
				_languagesComboBox.SelectedItem = _languagesComboBox.Items.Cast<Language>()
					.FirstOrDefault(language => Equals(language.CultureInfo, value));
			}
		}

		public void SetAvailableUILanguages(IEnumerable<Language> languages)
		{
			// Clearing the items also drops the current selection.
			_languagesComboBox.Items.Clear();
			_languagesComboBox.Items.AddRange(languages.Cast<object>().ToArray());
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			ShowHelp();
			// Marking the request handled keeps F1 from also reaching the parent's help handling.
			hevent.Handled = true;
			base.OnHelpRequested(hevent);
		}

		private void ButtonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			// Only Help is acted on here.
			if (buttonType == Buttons.Help)
			{
				ShowHelp();
			}
		}

		private void ShowHelp()
		{
			_helpService.ShowContextHelp(HelpID_Desktop.User_Interface_Language);
		}
	}
}
