using System;
using System.Globalization;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// The general properties of a memory: its name, description and copyright (the last two editable unless read-only),
	/// where it is, its languages, its units, and who created it when.
	/// </summary>
	public class GeneralTranslationMemorySetupControl : UserControl
	{
		private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
		/// <summary>
		/// The name stays read-only whatever ReadOnly is set to.
		/// </summary>
		private readonly TextBox _nameTextBox = new TextBox { ReadOnly = true };
		private readonly TextBox _descriptionTextBox = new TextBox { Multiline = true, Height = 60 };
		private readonly TextBox _copyrightTextBox = new TextBox();
		private readonly Label _serverLabel = new Label { AutoSize = true };
		private readonly Label _locationLabel = new Label { AutoSize = true };
		private readonly Label _containerLabel = new Label { AutoSize = true };
		private readonly Label _languagesLabel = new Label { AutoSize = true };
		private readonly Label _unitsLabel = new Label { AutoSize = true };
		private readonly Label _createdLabel = new Label { AutoSize = true };
		/// <summary>
		/// Disabled for good, so the flag is shown but the user cannot change it.
		/// </summary>
		private readonly CheckBox _characterIndicesCheckBox = new CheckBox { AutoSize = true, Enabled = false, Text = StringResources.GeneralTranslationMemorySetupControl_CharacterBasedIndices };
		/// <summary>
		/// These four fields hold the halves of the combined created and languages rows, so either
		/// setter can redraw its row with the other half.
		/// </summary>
		private CultureInfo _sourceLanguage;
		private CultureInfo _targetLanguage;
		private DateTime _createdAt;
		private string _createdBy;

		public GeneralTranslationMemorySetupControl()
		{
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Name, _nameTextBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Description, _descriptionTextBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Copyright, _copyrightTextBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Server, _serverLabel);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Location, _locationLabel);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Container, _containerLabel);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Languages, _languagesLabel);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_TranslationUnits, _unitsLabel);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Created, _createdLabel);
			// With a null label the check box goes into the value column with no caption and is
			// not docked to fill.
			AddRow(null, _characterIndicesCheckBox);
			Controls.Add(_table);
		}

		public bool ReadOnly
		{
			// Reads only the description box; the setter always sets both boxes together, so they
			// agree.
			get { return _descriptionTextBox.ReadOnly; }
			set
			{
				_descriptionTextBox.ReadOnly = value;
				_copyrightTextBox.ReadOnly = value;
			}
		}

		public string TranslationMemoryName
		{
			get { return _nameTextBox.Text; }
			set { _nameTextBox.Text = value; }
		}

		public string TranslationMemoryDescription
		{
			get { return _descriptionTextBox.Text; }
			set { _descriptionTextBox.Text = value; }
		}

		public string TranslationMemoryCopyright
		{
			get { return _copyrightTextBox.Text; }
			set { _copyrightTextBox.Text = value; }
		}

		public bool CreateCharacterBasedIndices
		{
			get { return _characterIndicesCheckBox.Checked; }
			set { _characterIndicesCheckBox.Checked = value; }
		}

		public int TranslationUnits
		{
			// Formatted in the current culture, like the creation date.
			set { _unitsLabel.Text = value.ToString(CultureInfo.CurrentCulture); }
		}

		public DateTime CreatedAt
		{
			set
			{
				// Until CreatedBy is set the name part is null, and the row shows the date alone.
				_createdAt = value;
				ShowCreated();
			}
		}

		public string CreatedBy
		{
			set
			{
				_createdBy = value;
				ShowCreated();
			}
		}

		public string TranslationMemoryServer
		{
			set { _serverLabel.Text = value; }
		}

		public string TranslationMemoryLocation
		{
			set { _locationLabel.Text = value; }
		}

		public string TranslationMemoryContainer
		{
			set { _containerLabel.Text = value; }
		}

		public CultureInfo SourceLanguage
		{
			set
			{
				_sourceLanguage = value;
				ShowLanguages();
			}
		}

		public CultureInfo TargetLanguage
		{
			set
			{
				_targetLanguage = value;
				ShowLanguages();
			}
		}

		private void ShowCreated()
		{
			// An empty creator gives only the date; otherwise the creator follows a comma, as in
			// "date, name". Before CreatedAt is set, the date shown is DateTime's default value.
			_createdLabel.Text = string.IsNullOrEmpty(_createdBy) ? _createdAt.ToString(CultureInfo.CurrentCulture) : _createdAt.ToString(CultureInfo.CurrentCulture) + ", " + _createdBy;
		}

		private void ShowLanguages()
		{
			// A language not yet set adds nothing on its side, so setting only the source language
			// gives its name followed by " - ".
			_languagesLabel.Text = _sourceLanguage?.DisplayName + " - " + _targetLanguage?.DisplayName;
		}

		private void AddRow(string label, Control control)
		{
			// The post-increment returns the old count as this row's index and grows the table by
			// one, so the first call fills row 0.
			int row = _table.RowCount++;
			if (label == null)
			{
				_table.Controls.Add(control, 1, row);
				return;
			}
			_table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			control.Dock = DockStyle.Fill;
			_table.Controls.Add(control, 1, row);
		}
	}
}
