/*
 * Lets the user choose how the OpenDocument filter extracts document properties. The drop-down
 * holds three DocumentPropertiesExtractMode values. UpdateControl selects the value the settings
 * hold, and each change of selection writes the chosen value straight back into the settings.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Odf.WinUI
{
    /// <summary>
    /// Edits the OpenDocument filter's settings: which document properties are offered for translation.
    /// A choice goes into the settings at once, so the page saves it.
    /// </summary>
    public class OdpSettingsControl : UserControl, IFileTypeSettingsAware<OdfSettings>
    {
        /// <summary>
        /// Null until Settings is assigned; UpdateControl and the change handler both do nothing
        /// while it is null.
        /// </summary>
        private OdfSettings _settings;
        private Label _documentPropertiesLabel;
        private ComboBox _documentPropertiesCombo;

        public OdpSettingsControl()
        {
            InitializeComponent();
        }

        public OdfSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Shows the settings.
        /// </summary>
        public void UpdateControl()
        {
            if (_settings == null)
            {
                return;
            }
            // When no item matches, FirstOrDefault returns null and nothing is selected. Selecting
            // an item raises SelectedIndexChanged, which writes the same value back.
            _documentPropertiesCombo.SelectedItem = _documentPropertiesCombo.Items.Cast<ComboboxItem<DocumentPropertiesExtractMode>>()
                .FirstOrDefault(item => item.Value == _settings.DocumentPropertiesExtractMode);
        }

        private void OnDocumentPropertiesChanged(object sender, System.EventArgs e)
        {
            if (_settings != null && _documentPropertiesCombo.SelectedItem is ComboboxItem<DocumentPropertiesExtractMode> item)
            {
                _settings.DocumentPropertiesExtractMode = item.Value;
            }
        }

        /// <summary>
        /// The change handler is attached only after the items are added, so filling the drop-down
        /// does not touch the settings.
        /// </summary>
        private void InitializeComponent()
        {
            _documentPropertiesLabel = new Label();
            _documentPropertiesCombo = new ComboBox();
            SuspendLayout();

            _documentPropertiesLabel.AutoSize = true;
            _documentPropertiesLabel.Location = new System.Drawing.Point(12, 15);
            _documentPropertiesLabel.Text = "Document properties to translate:";

            _documentPropertiesCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _documentPropertiesCombo.Location = new System.Drawing.Point(220, 12);
            _documentPropertiesCombo.Size = new System.Drawing.Size(200, 21);
            _documentPropertiesCombo.Items.AddRange(new object[]
            {
                ComboboxItem<DocumentPropertiesExtractMode>.Create(DocumentPropertiesExtractMode.DoNotExtract, "None"),
                ComboboxItem<DocumentPropertiesExtractMode>.Create(DocumentPropertiesExtractMode.ExtractStandard, "Standard properties"),
                ComboboxItem<DocumentPropertiesExtractMode>.Create(DocumentPropertiesExtractMode.ExtractAll, "All properties")
            });
            _documentPropertiesCombo.SelectedIndexChanged += OnDocumentPropertiesChanged;

            Controls.AddRange(new Control[] { _documentPropertiesLabel, _documentPropertiesCombo });
            Name = "OdpSettingsControl";
            Size = new System.Drawing.Size(440, 60);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
