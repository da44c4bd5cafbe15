using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.WinUI
{
    /// <summary>
    /// Edits the bilingual Excel settings: the letters of the source, translation and comment columns, and whether
    /// existing translations come in confirmed and locked. The page loads the settings into the control, has it
    /// validated, and copies the control's values into the settings before it saves them.
    /// </summary>
    public class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        /// <summary>
        /// The last column of a worksheet is XFD, column 16384.
        /// </summary>
        private const int LastColumnNumber = 16384;

        private static readonly Regex ColumnName = new Regex("^[A-Z]{1,3}$");

        private CommonSettings _settings;
        private TableLayoutPanel _layout;
        private TextBox _sourceColumnTextBox;
        private TextBox _targetColumnTextBox;
        private TextBox _commentColumnTextBox;
        private CheckBox _confirmExistingTranslationsCheckBox;
        private CheckBox _lockExistingTranslationsCheckBox;
        private ErrorProvider _errorProvider;

        public CommonSettingsControl()
        {
            InitializeComponent();
        }

        public CommonSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                LoadSettings();
            }
        }

        /// <summary>
        /// Shows the settings' values.
        /// </summary>
        public void LoadSettings()
        {
            if (_settings == null)
            {
                return;
            }
            _sourceColumnTextBox.Text = _settings.SourceColumn;
            _targetColumnTextBox.Text = _settings.TargetColumn;
            _commentColumnTextBox.Text = _settings.CommentColumn;
            _confirmExistingTranslationsCheckBox.Checked = _settings.ConfirmExistingTranslations;
            _lockExistingTranslationsCheckBox.Checked = _settings.LockExistingTranslations;
            _errorProvider.Clear();
        }

        /// <summary>
        /// Copies the values shown into the settings, the column letters in capitals.
        /// </summary>
        public void UpdateSettings()
        {
            _settings.SourceColumn = Column(_sourceColumnTextBox);
            _settings.TargetColumn = Column(_targetColumnTextBox);
            _settings.CommentColumn = Column(_commentColumnTextBox);
            _settings.ConfirmExistingTranslations = _confirmExistingTranslationsCheckBox.Checked;
            _settings.LockExistingTranslations = _lockExistingTranslationsCheckBox.Checked;
        }

        /// <summary>
        /// True when the source and translation columns name columns of a worksheet, the comment column does or is
        /// empty, and no two of them are the same; else the first box in error says why.
        /// </summary>
        public bool ValidateInput()
        {
            _errorProvider.Clear();
            foreach (var box in new[] { _sourceColumnTextBox, _targetColumnTextBox, _commentColumnTextBox })
            {
                var column = Column(box);
                if ((box != _commentColumnTextBox || column.Length > 0) && !IsColumn(column))
                {
                    _errorProvider.SetError(box, StringResources.InvalidColumn);
                    return false;
                }
            }

            var columns = new[] { Column(_sourceColumnTextBox), Column(_targetColumnTextBox), Column(_commentColumnTextBox) }
                .Where(column => column.Length > 0).ToList();
            if (columns.Distinct().Count() != columns.Count)
            {
                _errorProvider.SetError(_targetColumnTextBox, StringResources.SameColumns);
                return false;
            }
            return true;
        }

        private static string Column(TextBox box) => box.Text.Trim().ToUpperInvariant();

        private static bool IsColumn(string column)
        {
            if (!ColumnName.IsMatch(column))
            {
                return false;
            }
            var number = column.Aggregate(0, (total, letter) => total * 26 + (letter - 'A' + 1));
            return number <= LastColumnNumber;
        }

        private void InitializeComponent()
        {
            _layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 6, AutoSize = true };
            _layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _sourceColumnTextBox = AddColumnBox("sourceColumnTextBox", StringResources.SourceColumn, 0);
            _targetColumnTextBox = AddColumnBox("targetColumnTextBox", StringResources.TargetColumn, 1);
            _commentColumnTextBox = AddColumnBox("commentColumnTextBox", StringResources.CommentColumn, 2);
            _confirmExistingTranslationsCheckBox = AddCheckBox("confirmExistingTranslationsCheckBox", StringResources.ConfirmExistingTranslations, 3);
            _lockExistingTranslationsCheckBox = AddCheckBox("lockExistingTranslationsCheckBox", StringResources.LockExistingTranslations, 4);
            _errorProvider = new ErrorProvider { ContainerControl = this, BlinkStyle = ErrorBlinkStyle.NeverBlink };
            Controls.Add(_layout);
            Name = nameof(CommonSettingsControl);
            Size = new System.Drawing.Size(480, 200);
        }

        private TextBox AddColumnBox(string name, string label, int row)
        {
            _layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            var box = new TextBox { Name = name, Width = 60, MaxLength = 3, CharacterCasing = CharacterCasing.Upper };
            _layout.Controls.Add(box, 1, row);
            return box;
        }

        private CheckBox AddCheckBox(string name, string text, int row)
        {
            var box = new CheckBox { Name = name, Text = text, AutoSize = true };
            _layout.Controls.Add(box, 0, row);
            _layout.SetColumnSpan(box, 2);
            return box;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _errorProvider?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
