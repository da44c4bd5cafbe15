/*
 * Shows a document's languages and files and lets the user pick, file by file, the encoding each
 * target file is saved in. Setting FileProperties clones the given properties, records each
 * clone's preferred target encoding name, and lists one row per clone. Selecting a row shows that
 * file's encoding in the combo box, and picking an encoding stores it for that file and in its
 * row. Nothing reaches the properties until UpdateFileProperties copies the stored names into the
 * clones' conversion properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// The general page of a file's settings: its languages, and the files the document holds (original file, file
    /// type, encoding) with the encoding each target file is saved in, which the user may change.
    /// </summary>
    public class GeneralFileSettingsPageControl : UserControl
    {
        private readonly ListView _filesListView = new ListView
        {
            Name = "filesListView", Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false
        };
        private readonly ComboBox _targetEncodingComboBox = new ComboBox { Name = "targetEncodingComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
        /// <summary>
        /// Keyed by the cloned properties by reference, this holds one encoding name per file,
        /// empty when the file has none.
        /// </summary>
        private readonly Dictionary<IFileProperties, string> _targetEncodings = new Dictionary<IFileProperties, string>();
        private IFileProperties[] _fileProperties = new IFileProperties[0];
        private IFileProperties _selected;

        public GeneralFileSettingsPageControl()
        {
            LanguageChoiceControl = new LanguageChoiceControl { Dock = DockStyle.Top };
            _filesListView.Columns.Add("File", 250);
            _filesListView.Columns.Add("File type", 150);
            _filesListView.Columns.Add("Encoding", 100);
            _filesListView.Columns.Add("Target encoding", 100);
            // Offers every encoding name the runtime knows, sorted, as plain strings that
            // ShowSelectedEncoding matches against the stored names.
            _targetEncodingComboBox.Items.AddRange(Encoding.GetEncodings().Select(e => e.Name).OrderBy(n => n).Cast<object>().ToArray());
            var encodingPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            encodingPanel.Controls.AddRange(new Control[] { new Label { Text = "Target encoding:", AutoSize = true }, _targetEncodingComboBox });
            // The Fill list is added before the Bottom panel and the Top language control, so it
            // is docked last and takes the room they leave.
            Controls.Add(_filesListView);
            Controls.Add(encodingPanel);
            Controls.Add(LanguageChoiceControl);
            _filesListView.SelectedIndexChanged += (sender, e) =>
            {
                // While the selection moves, the list briefly has no selected row; that moment is
                // ignored, so _selected keeps the last file.
                if (_filesListView.SelectedItems.Count > 0)
                {
                    _selected = (IFileProperties)_filesListView.SelectedItems[0].Tag;
                    ShowSelectedEncoding();
                }
            };
            _targetEncodingComboBox.SelectedIndexChanged += (sender, e) => ChangeSelectedEncoding();
        }

        public LanguageChoiceControl LanguageChoiceControl { get; }

        /// <summary>
        /// The properties of the document's files, listed with the encoding their target files are saved in; the
        /// control edits copies of them, which the page puts into the document.
        /// </summary>
        public IFileProperties[] FileProperties
        {
            get { return _fileProperties; }
            set
            {
                // The clones keep edits out of the caller's objects until the page puts them into
                // the document, and a null array lists nothing.
                _fileProperties = (value ?? new IFileProperties[0]).Select(properties => (IFileProperties)properties.Clone()).ToArray();
                _targetEncodings.Clear();
                _filesListView.Items.Clear();
                foreach (var properties in _fileProperties)
                {
                    var conversion = properties.FileConversionProperties;
                    _targetEncodings[properties] = conversion.PreferredTargetEncoding?.Name ?? string.Empty;
                    _filesListView.Items.Add(new ListViewItem(new[]
                    {
                        conversion.OriginalFilePath, conversion.FileTypeDefinitionId.ToString(), conversion.OriginalEncoding?.Name ?? string.Empty,
                        _targetEncodings[properties]
                    }) { Tag = properties });
                }
                _selected = _fileProperties.FirstOrDefault();
                if (_selected != null)
                {
                    // Selecting the first row also fires the selection handler; the explicit call
                    // below covers the empty list, where it disables the combo box.
                    _filesListView.Items[0].Selected = true;
                }
                ShowSelectedEncoding();
            }
        }

        /// <summary>
        /// Puts the target encodings the user picked into the files' properties; true when one changed.
        /// </summary>
        public bool UpdateFileProperties()
        {
            var updated = false;
            foreach (var properties in _fileProperties)
            {
                var conversion = properties.FileConversionProperties;
                var encoding = _targetEncodings[properties];
                // Case is ignored, so a name that the combo box wrote back in other casing counts
                // as no change, and an unchanged file keeps its Codepage object.
                if (!string.Equals(encoding, conversion.PreferredTargetEncoding?.Name ?? string.Empty, System.StringComparison.OrdinalIgnoreCase))
                {
                    conversion.PreferredTargetEncoding = new Codepage(encoding);
                    updated = true;
                }
            }
            return updated;
        }

        private void ShowSelectedEncoding()
        {
            var properties = _selected;
            _targetEncodingComboBox.Enabled = properties != null;
            // When no item equals the stored name (ignoring case), the combo box shows no
            // selection. Setting SelectedItem can raise SelectedIndexChanged, which then stores
            // the combo box's own spelling of a matched name.
            _targetEncodingComboBox.SelectedItem = properties == null ? null : _targetEncodingComboBox.Items.Cast<string>()
                .FirstOrDefault(name => string.Equals(name, _targetEncodings[properties], System.StringComparison.OrdinalIgnoreCase));
        }

        private void ChangeSelectedEncoding()
        {
            var properties = _selected;
            // A cleared selection is not a string, so it never overwrites the stored name.
            if (properties != null && _targetEncodingComboBox.SelectedItem is string encoding)
            {
                _targetEncodings[properties] = encoding;
                // Finds the row by the reference in its Tag; sub-item 3 is the Target encoding
                // column.
                _filesListView.Items.Cast<ListViewItem>().Single(item => item.Tag == properties).SubItems[3].Text = encoding;
            }
        }
    }
}
