using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.EmbeddedContent
{
    /// <summary>
    /// The embedded content of an XML file type: whether it is processed, the processor of CDATA sections, the rules
    /// that send what an XPath selects to a processor, and whether the regular expression rules
    /// (<see cref="LegacyProcessorRules"/>) apply. <see cref="UpdateSettings"/> writes the choices back; the regular
    /// expression settings, which are not the page's own, go to the bundle there too.
    /// </summary>
    public class EmbeddedContentSettingsControl : UserControl, IFileTypeSettingsAware<EmbeddedContentProcessingSettings>
    {
        private const string RegexProcessorId = "Regex Rule Based Processor";
        private readonly CheckBox _processCheckBox = new CheckBox { Name = "processCheckBox", Dock = DockStyle.Top, AutoSize = true, Text = "Process embedded content" };
        private readonly CheckBox _cdataCheckBox = new CheckBox { Name = "cdataCheckBox", Dock = DockStyle.Top, AutoSize = true, Text = "Process the content of CDATA sections with" };
        private readonly ComboBox _cdataProcessorComboBox = new ComboBox { Name = "cdataProcessorComboBox", Dock = DockStyle.Top };
        private readonly CheckBox _regexCheckBox = new CheckBox { Name = "regexCheckBox", Dock = DockStyle.Top, AutoSize = true, Text = "Process embedded content with regular expression rules" };
        private readonly DataGridView _rulesGridView = new DataGridView
        {
            Name = "rulesGridView", Dock = DockStyle.Fill, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private EmbeddedContentProcessingSettings _settings;

        public EmbeddedContentSettingsControl()
        {
            _rulesGridView.Columns.Add("xPath", "XPath");
            _rulesGridView.Columns.Add("processor", "Processor");
            _processCheckBox.CheckedChanged += (sender, e) => EnableControls();
            _cdataCheckBox.CheckedChanged += (sender, e) => EnableControls();
            Controls.Add(_rulesGridView);
            Controls.Add(_regexCheckBox);
            Controls.Add(_cdataProcessorComboBox);
            Controls.Add(_cdataCheckBox);
            Controls.Add(_processCheckBox);
        }

        /// <summary>
        /// The parser rules of the file type; their XPaths are offered for embedded content rules.
        /// </summary>
        public XmlParserSettings ParserSettings { get; set; }

        /// <summary>
        /// The regular expression rules of embedded content, saved with the page.
        /// </summary>
        public EmbeddedContentRegexSettings LegacyProcessorRules { get; set; }

        /// <summary>
        /// The configurations of the file types that can process embedded content.
        /// </summary>
        public List<string> SubContentFileTypeConfigurationIds { get; set; }

        public ISettingsBundle SettingsBundle { get; set; }

        public string FileTypeConfigurationId { get; set; }

        /// <summary>
        /// Whether a rule's XPath is typed in; otherwise it is one of the parser rules' XPaths.
        /// </summary>
        public bool InsertXPathSelector { get; set; }

        public EmbeddedContentProcessingSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        public void UpdateControl()
        {
            _rulesGridView.Rows.Clear();
            _cdataProcessorComboBox.Items.Clear();
            _cdataProcessorComboBox.Items.Add(RegexProcessorId);
            foreach (var id in SubContentFileTypeConfigurationIds ?? new List<string>())
            {
                _cdataProcessorComboBox.Items.Add(id);
            }
            var xPaths = ParserSettings?.TranslateRules.Select(rule => rule.XPathSelector).Where(xPath => !string.IsNullOrEmpty(xPath)).Distinct().ToList();
            _rulesGridView.Columns[0].ReadOnly = !InsertXPathSelector && xPaths != null && xPaths.Count == 0;
            if (_settings == null)
            {
                return;
            }
            _processCheckBox.Checked = _settings.ProcessEmbeddedContent;
            _cdataCheckBox.Checked = _settings.ProcessEmbeddedContentInsideCdata;
            _cdataProcessorComboBox.Text = _settings.CdataProcessorId ?? string.Empty;
            _regexCheckBox.Checked = LegacyProcessorRules?.Enabled ?? false;
            foreach (var rule in _settings.EmbeddedProcessorRules)
            {
                _rulesGridView.Rows.Add(rule.ParserRuleXPathSelector, rule.EmbeddedProcessorId);
            }
            EnableControls();
        }

        public void UpdateSettings()
        {
            _rulesGridView.EndEdit();
            if (_settings == null)
            {
                return;
            }
            _settings.ProcessEmbeddedContent = _processCheckBox.Checked;
            _settings.ProcessEmbeddedContentInsideCdata = _cdataCheckBox.Checked;
            _settings.CdataProcessorId = _cdataProcessorComboBox.Text.Trim();
            _settings.EmbeddedProcessorRules = _rulesGridView.Rows.Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow && !string.IsNullOrWhiteSpace((string)row.Cells[0].Value))
                .Select(row => new EmbeddedProcessorRule { ParserRuleXPathSelector = ((string)row.Cells[0].Value).Trim(), EmbeddedProcessorId = ((string)row.Cells[1].Value ?? string.Empty).Trim() })
                .ToList();
            if (LegacyProcessorRules != null)
            {
                LegacyProcessorRules.Enabled = _regexCheckBox.Checked;
                if (SettingsBundle != null && FileTypeConfigurationId != null)
                {
                    LegacyProcessorRules.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
                }
            }
        }

        private void EnableControls()
        {
            _cdataCheckBox.Enabled = _regexCheckBox.Enabled = _rulesGridView.Enabled = _processCheckBox.Checked;
            _cdataProcessorComboBox.Enabled = _processCheckBox.Checked && _cdataCheckBox.Checked;
        }
    }
}
