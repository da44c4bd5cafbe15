/*
 * Shows the bilingual-document options of the import settings and writes them back. The wizard
 * sets ImportSettings, whose setter ticks the levels and the user box, then calls
 * UpdateImportSettings, which copies the ticks into that same settings object. ImportSettings must
 * be set before UpdateImportSettings, since the latter writes through the stored reference.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	/// <summary>
	/// The settings of an import of bilingual documents: the confirmation levels of the segments imported, and whether
	/// the units keep the users the documents name.
	/// </summary>
	internal class DocumentOptionsWizardPageControl : UserControl, IWizardControl
	{
		/// <summary>
		/// The list box holds these in this order, so item i is Levels[i]; the setter checks items
		/// by index and relies on that.
		/// </summary>
		private static readonly ConfirmationLevel[] Levels =
		{
			ConfirmationLevel.Draft, ConfirmationLevel.Translated, ConfirmationLevel.ApprovedTranslation, ConfirmationLevel.ApprovedSignOff,
			ConfirmationLevel.RejectedTranslation, ConfirmationLevel.RejectedSignOff
		};

		private readonly CheckedListBox _levelsListBox;
		private readonly CheckBox _userIdFromFileCheckBox;
		private ImportSettings _importSettings;

		public DocumentOptionsWizardPageControl()
		{
			_levelsListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
			_levelsListBox.Items.AddRange(Levels.Cast<object>().ToArray());
			_userIdFromFileCheckBox = new CheckBox { Text = StringResources.TranslationMemoryImportWizard_DocumentOptionsPage_UserIdFromFile, AutoSize = true, Dock = DockStyle.Bottom };
			Controls.Add(_levelsListBox);
			Controls.Add(new Label { Text = StringResources.TranslationMemoryImportWizard_DocumentOptionsPage_ConfirmationLevels, AutoSize = true, Dock = DockStyle.Top });
			Controls.Add(_userIdFromFileCheckBox);
		}

		public ImportSettings ImportSettings
		{
			get { return _importSettings; }
			set
			{
				_importSettings = value;
				// With no levels in the settings, Translated, ApprovedTranslation and
				// ApprovedSignOff are checked, which are items 1 to 3; Draft and both rejected
				// levels stay unchecked.
				IEnumerable<ConfirmationLevel> levels = value.ConfirmationLevels ?? new[] { ConfirmationLevel.Translated, ConfirmationLevel.ApprovedTranslation, ConfirmationLevel.ApprovedSignOff };
				for (int i = 0; i < Levels.Length; i++)
				{
					_levelsListBox.SetItemChecked(i, levels.Contains(Levels[i]));
				}
				_userIdFromFileCheckBox.Checked = value.UseTmUserIdFromBilingualFile;
			}
		}

		/// <summary>
		/// Writes the levels checked and the user setting into the settings; false, with a message, when no level is
		/// checked.
		/// </summary>
		public bool UpdateImportSettings()
		{
			if (_levelsListBox.CheckedItems.Count == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.TranslationMemoryImportWizard_DocumentOptionsPage_NoLevel);
				return false;
			}
			// CheckedItems follow the list's order, so the array holds the levels in Levels order,
			// whatever order they were ticked in.
			_importSettings.ConfirmationLevels = _levelsListBox.CheckedItems.Cast<ConfirmationLevel>().ToArray();
			_importSettings.UseTmUserIdFromBilingualFile = _userIdFromFileCheckBox.Checked;
			return true;
		}
	}
}
