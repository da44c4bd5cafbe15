using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	/// <summary>
	/// The passwords of a file-based memory, one for each access mode (administrator, maintenance, read-write,
	/// read-only). A mode whose box is checked keeps a password: the one typed (twice) or, with the boxes left empty, the
	/// one it has; a mode whose box is cleared has none.
	/// </summary>
	internal class AccessRightsSettingsControl : UserControl
	{
		private readonly List<AccessModeRow> _rows = new List<AccessModeRow>();
		private FileBasedTranslationMemory _translationMemory;

		public AccessRightsSettingsControl()
		{
			var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoSize = true };
			table.Controls.Add(new Label(), 0, 0);
			table.Controls.Add(new Label { AutoSize = true, Text = StringResources.AccessRightsSettingsControl_Password }, 1, 0);
			table.Controls.Add(new Label { AutoSize = true, Text = StringResources.AccessRightsSettingsControl_ConfirmPassword }, 2, 0);
			foreach (TranslationMemoryFileAccessMode accessMode in new[] { TranslationMemoryFileAccessMode.Administrator, TranslationMemoryFileAccessMode.Maintenance,
				TranslationMemoryFileAccessMode.ReadWrite, TranslationMemoryFileAccessMode.ReadOnly })
			{
				var row = new AccessModeRow(accessMode);
				_rows.Add(row);
				table.Controls.Add(row.PasswordSet, 0, _rows.Count);
				table.Controls.Add(row.Password, 1, _rows.Count);
				table.Controls.Add(row.Confirmation, 2, _rows.Count);
			}
			Controls.Add(table);
		}

		/// <summary>
		/// The memory whose passwords are shown; the boxes of the modes that have one start checked.
		/// </summary>
		public FileBasedTranslationMemory TranslationMemory
		{
			get => _translationMemory;
			set
			{
				_translationMemory = value;
				foreach (AccessModeRow row in _rows)
				{
					row.PasswordSet.Checked = _translationMemory.IsPasswordSet(row.AccessMode);
					row.Password.Text = row.Confirmation.Text = string.Empty;
				}
			}
		}

		public bool ReadOnly
		{
			get => !Enabled;
			set => Enabled = !value;
		}

		/// <summary>
		/// Each password typed must be typed the same twice, and a mode newly checked needs one.
		/// </summary>
		public bool ValidatePasswords()
		{
			foreach (AccessModeRow row in _rows)
			{
				if (!row.PasswordSet.Checked)
				{
					continue;
				}
				if (row.Password.Text != row.Confirmation.Text)
				{
					GlobalServices.MessageService.ShowError(string.Format(StringResources.AccessRightsSettingsControl_PasswordsDoNotMatch,
						FileBasedTranslationMemoryUtils.GetDisplayName(row.AccessMode)));
					return false;
				}
				if (row.Password.Text.Length == 0 && !_translationMemory.IsPasswordSet(row.AccessMode))
				{
					GlobalServices.MessageService.ShowError(string.Format(StringResources.AccessRightsSettingsControl_PasswordRequired,
						FileBasedTranslationMemoryUtils.GetDisplayName(row.AccessMode)));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Sets the passwords typed and takes away those of the modes cleared; a checked mode left empty keeps its own.
		/// </summary>
		public void UpdatePasswords()
		{
			foreach (AccessModeRow row in _rows)
			{
				if (!row.PasswordSet.Checked)
				{
					if (_translationMemory.IsPasswordSet(row.AccessMode))
					{
						_translationMemory.SetPassword(row.AccessMode, null);
					}
				}
				else if (row.Password.Text.Length > 0)
				{
					_translationMemory.SetPassword(row.AccessMode, row.Password.Text);
				}
			}
		}

		/// <summary>
		/// An access mode's check box and its two password boxes.
		/// </summary>
		private class AccessModeRow
		{
			public AccessModeRow(TranslationMemoryFileAccessMode accessMode)
			{
				AccessMode = accessMode;
				PasswordSet = new CheckBox { AutoSize = true, Text = FileBasedTranslationMemoryUtils.GetDisplayName(accessMode) };
				Password = new TextBox { UseSystemPasswordChar = true, Width = 160 };
				Confirmation = new TextBox { UseSystemPasswordChar = true, Width = 160 };
			}

			public TranslationMemoryFileAccessMode AccessMode { get; }

			public CheckBox PasswordSet { get; }

			public TextBox Password { get; }

			public TextBox Confirmation { get; }
		}
	}
}
