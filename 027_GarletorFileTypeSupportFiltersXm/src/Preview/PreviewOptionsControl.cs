using System.IO;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Preview
{
    /// <summary>
    /// The style sheet of a file type's preview: without one the preview shows the document's node tree; a style
    /// sheet chosen is kept in the settings (base64, as FileSerializer reads it) as their master dependency file.
    /// An XHTML page is its own preview, so its page only says so (<see cref="IsXhtmlSettingsPage"/>). The choice
    /// goes into the settings as it is made.
    /// </summary>
    public class PreviewOptionsControl : UserControl, IFileTypeSettingsAware<PreviewSettings>
    {
        private readonly Label _descriptionLabel = new Label { Name = "descriptionLabel", Dock = DockStyle.Top, Height = 40 };
        private readonly TextBox _styleSheetTextBox = new TextBox { Name = "styleSheetTextBox", Dock = DockStyle.Top, ReadOnly = true };
        private readonly Button _browseButton = new Button { Name = "browseButton", Text = "Browse..." };
        private readonly Button _removeButton = new Button { Name = "removeButton", Text = "Remove" };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
        private PreviewSettings _settings;

        public PreviewOptionsControl()
        {
            _buttons.Controls.AddRange(new Control[] { _browseButton, _removeButton });
            _browseButton.Click += (sender, e) => ChooseStyleSheet();
            _removeButton.Click += (sender, e) =>
            {
                _settings?.DependencyFiles.Clear();
                UpdateUI();
            };
            Controls.Add(_buttons);
            Controls.Add(_styleSheetTextBox);
            Controls.Add(_descriptionLabel);
        }

        /// <summary>
        /// True for the page of XHTML, whose documents are their own preview.
        /// </summary>
        protected virtual bool IsXhtmlSettingsPage => false;

        public PreviewSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        public void UpdateUI()
        {
            var xhtml = IsXhtmlSettingsPage;
            _descriptionLabel.Text = xhtml ? PluginResources.XhtmlPreviewDescription : "The style sheet (XSLT) that turns a document into the preview page; without one the preview shows the document's tree.";
            _styleSheetTextBox.Visible = _buttons.Visible = !xhtml;
            _styleSheetTextBox.Text = _settings?.XsltFile?.Filename ?? string.Empty;
        }

        private void ChooseStyleSheet()
        {
            using (var dialog = new OpenFileDialog { Filter = "XSLT style sheets (*.xsl;*.xslt)|*.xsl;*.xslt|All Files (*.*)|*.*" })
            {
                if (_settings == null || dialog.ShowDialog(this) != DialogResult.OK || !File.Exists(dialog.FileName))
                {
                    return;
                }
                _settings.DependencyFiles.RemoveAll(file => file.IsMasterFile);
                _settings.DependencyFiles.Insert(0, new DependencyFile
                {
                    Filename = Path.GetFileName(dialog.FileName),
                    File = System.Convert.ToBase64String(File.ReadAllBytes(dialog.FileName)),
                    IsMasterFile = true
                });
                UpdateUI();
            }
        }
    }
}
