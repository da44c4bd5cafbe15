/*
 * A WinForms panel that edits XmlFileSnifferSettings. Assigning Settings copies its values into
 * four text boxes, and UpdateSettings copies the boxes back, so edits stay in the control until
 * that call.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Shows what identifies a file of this type (document type, root elements, namespaces, schema location);
    /// <see cref="UpdateSettings"/> writes the edits back.
    /// </summary>
    public class FileSnifferOptionsControl : UserControl, IFileTypeSettingsAware<XmlFileSnifferSettings>
    {
        private readonly TextBox _docTypeTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _schemaLocationTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _rootElementsTextBox = new TextBox { Dock = DockStyle.Top, Multiline = true, Height = 80 };
        private readonly TextBox _namespacesTextBox = new TextBox { Dock = DockStyle.Top, Multiline = true, Height = 80 };
        private XmlFileSnifferSettings _settings;

        public FileSnifferOptionsControl()
        {
            // Top-docked controls stack in reverse of the order they were added, so adding
            // namespaces first puts the document type box at the top and the namespaces box at the
            // bottom.
            Controls.Add(_namespacesTextBox);
            Controls.Add(_rootElementsTextBox);
            Controls.Add(_schemaLocationTextBox);
            Controls.Add(_docTypeTextBox);
        }

        public XmlFileSnifferSettings Settings
        {
            get { return _settings; }
            set { _settings = value; UpdateUI(); }
        }

        public void UpdateUI()
        {
            // With no settings assigned, both UpdateUI and UpdateSettings do nothing and leave the
            // boxes as they were.
            if (_settings == null) return;
            _docTypeTextBox.Text = _settings.DocTypeName ?? string.Empty;
            _schemaLocationTextBox.Text = _settings.SchemaLocation ?? string.Empty;
            _rootElementsTextBox.Lines = _settings.RootElementNames.Names.ToArray();
            _namespacesTextBox.Lines = _settings.Namespaces.Namespaces.ToArray();
        }

        public void UpdateSettings()
        {
            if (_settings == null) return;
            // An empty box is stored as an empty string, so a null value shown as empty by
            // UpdateUI comes back as an empty string.
            _settings.DocTypeName = _docTypeTextBox.Text;
            _settings.SchemaLocation = _schemaLocationTextBox.Text;
            // Both lists are cleared and refilled with trimmed, non-blank lines. For example, the
            // lines " body ", "" and "html" give body and html. Duplicates are kept.
            _settings.RootElementNames.Names.Clear();
            _settings.RootElementNames.Names.AddRange(_rootElementsTextBox.Lines.Where(l => l.Trim().Length > 0).Select(l => l.Trim()));
            _settings.Namespaces.Namespaces.Clear();
            _settings.Namespaces.Namespaces.AddRange(_namespacesTextBox.Lines.Where(l => l.Trim().Length > 0).Select(l => l.Trim()));
        }
    }
}
