/*
 * Offers every specific culture, sorted by display name, in both the source and the target picker.
 * The grid holds the chosen directions. The LanguageDirections setter replaces the whole array and
 * refreshes the buttons, and adding and removing both go through it. Add is enabled once both
 * pickers have a selection; remove is enabled while any direction is chosen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// Chooses the language directions of a new memory: a source and a target language added as a direction to the
	/// grid (only one of the available directions, when the grid has them), the directions selected in the grid
	/// removed. At least one direction must be chosen.
	/// </summary>
	public class SelectLanguageDirectionsControlBase : UserControl
	{
		/// <summary>
		/// Protected, so derived controls can reach the grid, for example to set its
		/// AvailableLanguageDirections.
		/// </summary>
		protected readonly LanguageDirectionsGridControl _languageDirectionGridControl;
		private readonly ComboBox _sourceLanguageComboBox;
		private readonly ComboBox _targetLanguageComboBox;
		private readonly Button _addButton;
		private readonly Button _removeButton;

		public SelectLanguageDirectionsControlBase()
		{
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures).OrderBy(c => c.DisplayName).ToArray();
			_sourceLanguageComboBox = new ComboBox { Name = "_sourceLanguageComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
			_targetLanguageComboBox = new ComboBox { Name = "_targetLanguageComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
			_sourceLanguageComboBox.Items.AddRange(cultures.Cast<object>().ToArray());
			_targetLanguageComboBox.Items.AddRange(cultures.Cast<object>().ToArray());
			_sourceLanguageComboBox.SelectedIndexChanged += (sender, e) => UpdateButtonEnabledStates();
			_targetLanguageComboBox.SelectedIndexChanged += (sender, e) => UpdateButtonEnabledStates();
			_addButton = new Button { Name = "_addButton", Text = "+", Width = 40 };
			_addButton.Click += AddButton_Click;
			_removeButton = new Button { Name = "_removeButton", Text = "-", Width = 40 };
			_removeButton.Click += RemoveButton_Click;
			var pickers = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			pickers.Controls.AddRange(new Control[] { _sourceLanguageComboBox, _targetLanguageComboBox, _addButton, _removeButton });
			_languageDirectionGridControl = new LanguageDirectionsGridControl { Dock = DockStyle.Fill };
			Controls.Add(_languageDirectionGridControl);
			Controls.Add(pickers);
			// Nothing is selected in either picker yet, so this first call leaves add disabled.
			UpdateButtonEnabledStates();
		}

		/// <summary>The directions chosen.</summary>
		public LanguagePair[] LanguageDirections
		{
			get { return _languageDirectionGridControl.LanguageDirections; }
			set
			{
				_languageDirectionGridControl.LanguageDirections = value;
				// Refreshes the remove button whenever the directions change.
				UpdateButtonEnabledStates();
			}
		}

		/// <summary>Adds the direction from the source to the target language, unless chosen already or not available.</summary>
		public bool AddLanguageDirection(CultureInfo sourceLanguage, CultureInfo targetLanguage)
		{
			var languageDirection = new LanguagePair(sourceLanguage, targetLanguage);
			LanguagePair[] available = _languageDirectionGridControl.AvailableLanguageDirections;
			// Refuses a direction from a language to itself, one already chosen, or, when an
			// available list is set, one not in it. For example, en-US to de-DE returns false if
			// en-US to fr-FR is the only available direction.
			if (Equals(sourceLanguage, targetLanguage)
				|| LanguageDirections.Any(ld => ld.Equals(languageDirection))
				|| (available != null && !available.Any(ld => ld.Equals(languageDirection))))
			{
				return false;
			}
			// Builds a new array with the direction at the end and assigns it through the setter,
			// so the grid and buttons update.
			LanguageDirections = LanguageDirections.Concat(new[] { languageDirection }).ToArray();
			return true;
		}

		/// <summary>At least one direction must be chosen.</summary>
		public override bool ValidateChildren()
		{
			// Short-circuits: with no directions it returns false without running the base
			// validation.
			return LanguageDirections.Length > 0 && base.ValidateChildren();
		}

		protected void UpdateButtonEnabledStates()
		{
			_addButton.Enabled = _sourceLanguageComboBox.SelectedItem != null && _targetLanguageComboBox.SelectedItem != null;
			// Depends on how many directions there are, not on the grid's selection; with nothing
			// selected a click removes nothing.
			_removeButton.Enabled = LanguageDirections.Length > 0;
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			AddLanguageDirection((CultureInfo)_sourceLanguageComboBox.SelectedItem, (CultureInfo)_targetLanguageComboBox.SelectedItem);
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			LanguagePair[] selected = _languageDirectionGridControl.SelectedLanguageDirections;
			// Keeps every direction that equals none of the selected ones.
			LanguageDirections = LanguageDirections.Where(ld => !selected.Any(s => s.Equals(ld))).ToArray();
		}
	}
}
