/*
 * The dialog is filled through its properties before it is shown and read through them after OK.
 * AvailableLanguagePairs must be set before SelectedLanguagePairs, because checks are matched by
 * row index against the available list, and setting the available pairs rebuilds the rows
 * unchecked. The three radio buttons stand for the ServerBasedTMLanguagePairUsage values, and the
 * grid is enabled only while the specific option is checked. Cancel closes through its own
 * DialogResult, while OK sets one only after its check passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.TranslationStudio.Plugins.AnyTM.ServerBased;

namespace Garletor.TranslationStudio.Plugins.AnyTM.WinFormsUI
{
	/// <summary>
	/// The settings of a wrapped provider: which of its language pairs answer a lookup (the compatible ones, all, or the
	/// ones the user checks in the grid of its language pairs) and whether the search stops at the first pair that
	/// finds results. OK is refused while specific pairs are asked for and none is checked.
	/// </summary>
	public class AnyServerBasedTMSettingsDialog : Form
	{
		private readonly RadioButton _compatibleLanguagePairsRadioButton;
		private readonly RadioButton _allLanguagePairsRadioButton;
		private readonly RadioButton _specificLanguagePairsRadioButton;
		private readonly CheckedListBox _languagePairsListBox;
		private readonly CheckBox _stopSearchingCheckBox;
		/// <summary>
		/// Grid row i shows pair i of this list, which SelectedLanguagePairs depends on.
		/// </summary>
		private List<LanguagePair> _availableLanguagePairs = new List<LanguagePair>();

		public AnyServerBasedTMSettingsDialog()
		{
			Text = StringResources.AnyTMComposed;
			Width = 480;
			Height = 420;
			StartPosition = FormStartPosition.CenterParent;
			// Compatible pairs is the choice shown when LanguagePairUsage is never set.
			_compatibleLanguagePairsRadioButton = new RadioButton { Text = StringResources.CompatibleLanguagePairs, AutoSize = true, Checked = true };
			_allLanguagePairsRadioButton = new RadioButton { Text = StringResources.AllLanguagePairs, AutoSize = true };
			_specificLanguagePairsRadioButton = new RadioButton { Text = StringResources.SpecificLanguagePairs, AutoSize = true };
			// The lambda reads _languagePairsListBox only when the event fires, after the
			// constructor has created it. This handler is the only place the grid's Enabled
			// changes.
			_specificLanguagePairsRadioButton.CheckedChanged += (sender, e) => _languagePairsListBox.Enabled = _specificLanguagePairsRadioButton.Checked;
			// CheckOnClick toggles a row's check with one click instead of first selecting the
			// row.
			_languagePairsListBox = new CheckedListBox { Width = 420, Height = 180, CheckOnClick = true, Enabled = false };
			_stopSearchingCheckBox = new CheckBox { Text = StringResources.StopSearchingWhenResultsFound, AutoSize = true };
			var okButton = new Button { Text = StringResources.OK, AutoSize = true };
			okButton.Click += OkButton_Click;
			var cancelButton = new Button { Text = StringResources.Cancel, AutoSize = true, DialogResult = DialogResult.Cancel };
			var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
			layout.Controls.Add(_compatibleLanguagePairsRadioButton);
			layout.Controls.Add(_allLanguagePairsRadioButton);
			layout.Controls.Add(_specificLanguagePairsRadioButton);
			layout.Controls.Add(_languagePairsListBox);
			layout.Controls.Add(_stopSearchingCheckBox);
			// RightToLeft puts the first added button, Cancel, at the right edge, with OK to its
			// left.
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			// Docking lays out the last added control first, so the bottom button bar takes its
			// strip and the filled layout gets the rest.
			Controls.Add(layout);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public ServerBasedTMLanguagePairUsage LanguagePairUsage
		{
			get
			{
				if (_specificLanguagePairsRadioButton.Checked)
				{
					return ServerBasedTMLanguagePairUsage.SpecificLanguagePairs;
				}
				// When neither of the other two buttons is checked, the result is compatible
				// pairs.
				return _allLanguagePairsRadioButton.Checked ? ServerBasedTMLanguagePairUsage.AllLanguagePairs : ServerBasedTMLanguagePairUsage.OnlyCompatibleLanguagePairs;
			}
			set
			{
				// Each button is set from the value, so a known value leaves exactly one checked.
				// Choosing specific pairs also enables the grid through its CheckedChanged
				// handler.
				_compatibleLanguagePairsRadioButton.Checked = value == ServerBasedTMLanguagePairUsage.OnlyCompatibleLanguagePairs;
				_allLanguagePairsRadioButton.Checked = value == ServerBasedTMLanguagePairUsage.AllLanguagePairs;
				_specificLanguagePairsRadioButton.Checked = value == ServerBasedTMLanguagePairUsage.SpecificLanguagePairs;
			}
		}

		public bool StopSearchingWhenResultsFound
		{
			get { return _stopSearchingCheckBox.Checked; }
			set { _stopSearchingCheckBox.Checked = value; }
		}

		/// <summary>
		/// The provider's language pairs, a row each in the grid, none checked.
		/// </summary>
		public List<LanguagePair> AvailableLanguagePairs
		{
			get { return _availableLanguagePairs; }
			set
			{
				// A null value becomes an empty list, so the getter never returns null.
				_availableLanguagePairs = value ?? new List<LanguagePair>();
				_languagePairsListBox.Items.Clear();
				foreach (LanguagePair languagePair in _availableLanguagePairs)
				{
					// Rows are plain text such as "en-US->de-DE"; the pair behind a row is found
					// by its index, not by this text.
					_languagePairsListBox.Items.Add(languagePair.SourceCultureName + "->" + languagePair.TargetCultureName);
				}
			}
		}

		/// <summary>
		/// The language pairs checked in the grid; setting them checks those of the available pairs.
		/// </summary>
		public List<LanguagePair> SelectedLanguagePairs
		{
			// CheckedIndices are row indices, which are mapped back to pairs through
			// _availableLanguagePairs.
			get { return _languagePairsListBox.CheckedIndices.Cast<int>().Select(index => _availableLanguagePairs[index]).ToList(); }
			set
			{
				// Available pairs not in value are unchecked, and a null value unchecks them all.
				// Pairs in value that are not available are ignored. Matching uses the list's
				// Contains.
				for (int index = 0; index < _availableLanguagePairs.Count; index++)
				{
					_languagePairsListBox.SetItemChecked(index, value != null && value.Contains(_availableLanguagePairs[index]));
				}
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Only the specific option needs checked pairs; the other two ignore the grid.
			if (LanguagePairUsage == ServerBasedTMLanguagePairUsage.SpecificLanguagePairs && SelectedLanguagePairs.Count == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.SelectAtLeastOneLanguagePair, StringResources.Error);
				// Returning without setting DialogResult keeps the dialog open.
				return;
			}
			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = DialogResult.OK;
		}
	}
}
