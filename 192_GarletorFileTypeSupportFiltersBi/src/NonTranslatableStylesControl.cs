/*
 * Edits the list of non-translatable styles held in a settings object: the list box shows that
 * list and is rebuilt by UpdateUi after each change, and the add and edit dialogs call back into
 * AddStyle or RenameStyle, whose false result refuses a duplicate name. Settings must be set
 * before any button is used, since every edit goes straight to the settings' list.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI
{
	/// <summary>
	/// Lists the non-translatable styles; a style is added or renamed in an <see cref="AddEditNonTranslatableStyleForm"/>,
	/// which stays open while the name is one the list already holds.
	/// </summary>
	public class NonTranslatableStylesControl : UserControl, IFileTypeSettingsAware<NonTranslatableStylesSettings>
	{
		private NonTranslatableStylesSettings _settings;
		private ListBox _stylesListBox;
		private Button _addButton;
		private Button _editButton;
		private Button _removeButton;

		public NonTranslatableStylesControl()
		{
			InitializeComponent();
		}

		public NonTranslatableStylesSettings Settings
		{
			get { return _settings; }
			set
			{
				_settings = value;
				// Assigning new settings redraws the list at once.
				UpdateUi();
			}
		}

		/// <summary>
		/// Shows the settings' styles.
		/// </summary>
		public void UpdateUi()
		{
			_stylesListBox.Items.Clear();
			if (_settings != null)
			{
				_stylesListBox.Items.AddRange(_settings.NonTranslatableStyles.ToArray());
			}
			UpdateButtons();
		}

		/// <summary>
		/// Adds the style unless the list holds it already.
		/// </summary>
		public bool AddStyle(string name)
		{
			name = name.Trim();
			// The name is trimmed before the check, so a name differing only in outer spaces
			// counts as one the list holds.
			if (_settings.NonTranslatableStyles.Contains(name))
			{
				return false;
			}
			_settings.NonTranslatableStyles.Add(name);
			UpdateUi();
			// UpdateUi clears the list box and loses the selection, so the new style is selected
			// again, which also enables Edit and Remove.
			_stylesListBox.SelectedItem = name;
			return true;
		}

		/// <summary>
		/// Renames the style at the index unless another style has the new name.
		/// </summary>
		public bool RenameStyle(int index, string name)
		{
			name = name.Trim();
			var existing = _settings.NonTranslatableStyles.IndexOf(name);
			// A match at the same index is allowed, so renaming index 2 from "Code" to "Code "
			// trims to "Code", finds index 2 and succeeds.
			if (existing >= 0 && existing != index)
			{
				return false;
			}
			_settings.NonTranslatableStyles[index] = name;
			UpdateUi();
			_stylesListBox.SelectedIndex = index;
			return true;
		}

		private void OnAdd(object sender, EventArgs e)
		{
			using (var form = new AddEditNonTranslatableStyleForm(AddStyle))
			{
				form.ShowDialog(this);
			}
		}

		private void OnEdit(object sender, EventArgs e)
		{
			var index = _stylesListBox.SelectedIndex;
			if (index < 0)
			{
				return;
			}
			// The index is read before the dialog opens, so the rename goes to the style selected
			// at that moment.
			using (var form = new AddEditNonTranslatableStyleForm(name => RenameStyle(index, name), _settings.NonTranslatableStyles[index]))
			{
				form.ShowDialog(this);
			}
		}

		private void OnRemove(object sender, EventArgs e)
		{
			var index = _stylesListBox.SelectedIndex;
			if (index < 0)
			{
				return;
			}
			_settings.NonTranslatableStyles.RemoveAt(index);
			UpdateUi();
		}

		private void UpdateButtons()
		{
			_editButton.Enabled = _removeButton.Enabled = _stylesListBox.SelectedIndex >= 0;
		}

		private void InitializeComponent()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

			_stylesListBox = new ListBox { Name = "stylesListBox", Dock = DockStyle.Fill, IntegralHeight = false };
			_stylesListBox.SelectedIndexChanged += (sender, e) => UpdateButtons();
			_stylesListBox.DoubleClick += OnEdit;
			_addButton = new Button { Name = "addButton", Text = StringResources.Add, AutoSize = true };
			_addButton.Click += OnAdd;
			_editButton = new Button { Name = "editButton", Text = StringResources.Edit, AutoSize = true };
			_editButton.Click += OnEdit;
			_removeButton = new Button { Name = "removeButton", Text = StringResources.Remove, AutoSize = true };
			_removeButton.Click += OnRemove;

			layout.Controls.Add(_stylesListBox, 0, 0);
			layout.SetRowSpan(_stylesListBox, 4);
			layout.Controls.Add(_addButton, 1, 0);
			layout.Controls.Add(_editButton, 1, 1);
			layout.Controls.Add(_removeButton, 1, 2);
			Controls.Add(layout);
			Name = nameof(NonTranslatableStylesControl);
			Size = new System.Drawing.Size(420, 300);
		}
	}
}
