/*
 * Edits a list of prefix and URI pairs bound to the namespace settings, plus a choice between
 * keeping the document's own declarations and overriding them. Setting Settings fills the grid and
 * check box, and UpdateSettings reads the grid rows and checks them with Validate. It writes both
 * the namespaces and the usage only when every check passes. Validate is static, so its checks
 * apply to any list of namespaces, not just the grid's.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.NamespaceMapping
{
    /// <summary>
    /// The prefixes and URIs of a file type's namespace mapping in a grid, and whether the document's own
    /// declarations are kept beside them. <see cref="UpdateSettings"/> writes them back when they are valid.
    /// </summary>
    public class NamespaceMappingControl : UserControl, IFileTypeSettingsAware<XmlNamespaceSettings>
    {
        /// <summary>
        /// A prefix starts with a letter or underscore and goes on with letters, digits,
        /// underscores or hyphens: "ns-1" passes, while "1ns" and "a.b" do not.
        /// </summary>
        private static readonly Regex PrefixRegex = new Regex(@"^[A-Za-z_][A-Za-z0-9_\-]*$");
        private readonly DataGridView _namespacesGridView = new DataGridView
        {
            Name = "namespacesGridView", Dock = DockStyle.Fill, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private readonly CheckBox _keepExistingCheckBox = new CheckBox
        {
            Name = "keepExistingCheckBox", Dock = DockStyle.Bottom, Text = "Also use the namespace declarations of the document"
        };
        private XmlNamespaceSettings _settings;

        public NamespaceMappingControl()
        {
            _namespacesGridView.Columns.Add("prefix", WinUIResources.PrefixColumnName);
            _namespacesGridView.Columns.Add("uri", WinUIResources.UriColumnName);
            Controls.Add(_namespacesGridView);
            Controls.Add(_keepExistingCheckBox);
        }

        public XmlNamespaceSettings Settings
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
            _namespacesGridView.Rows.Clear();
            if (_settings == null)
            {
                return;
            }
            foreach (var xmlNamespace in _settings.Namespaces)
            {
                _namespacesGridView.Rows.Add(xmlNamespace.Prefix, xmlNamespace.Uri);
            }
            // Only KeepExisting checks the box; any other usage leaves it unchecked, and
            // UpdateSettings then writes OverrideExisting back.
            _keepExistingCheckBox.Checked = _settings.NamespaceUsage == NamespaceUsage.KeepExisting;
        }

        /// <summary>
        /// Writes the mapping back; a mapping that <see cref="Validate"/> refuses is reported and not written.
        /// </summary>
        public void UpdateSettings()
        {
            // Ending the edit commits the cell being typed into, so Namespaces reads its value.
            _namespacesGridView.EndEdit();
            if (_settings == null)
            {
                return;
            }
            var namespaces = Namespaces();
            var message = Validate(namespaces);
            if (message != null)
            {
                MessageBox.Show(this, message, WinUIResources.EmtpyTextFieldsDialogTitle);
                // On a refused mapping neither the namespaces nor the usage is written, and the
                // settings keep their previous values.
                return;
            }
            _settings.Namespaces = namespaces;
            _settings.NamespaceUsage = _keepExistingCheckBox.Checked ? NamespaceUsage.KeepExisting : NamespaceUsage.OverrideExisting;
        }

        /// <summary>
        /// Why the mapping cannot be saved (an empty, invalid, xmlns or repeated prefix, an empty or repeated URI), or null.
        /// </summary>
        public static string Validate(List<XmlNamespace> namespaces)
        {
            // The checks run in this order and only the first failure is reported: a row with an
            // empty prefix and a repeated URI reports only the prefix.
            if (namespaces.Any(ns => string.IsNullOrEmpty(ns.Prefix)))
            {
                return WinUIResources.NamespacesEnterValueForPrefix;
            }
            if (namespaces.Any(ns => string.IsNullOrEmpty(ns.Uri)))
            {
                return WinUIResources.NamespacesEnterValueForUri;
            }
            // Any prefix that begins with xmlns is refused, so "xmlnsx" fails here even though it
            // would match the pattern below.
            if (namespaces.Any(ns => ns.Prefix.StartsWith("xmlns")))
            {
                return WinUIResources.NamespacesCannotAddDefaultXmlNS;
            }
            if (namespaces.Any(ns => !PrefixRegex.IsMatch(ns.Prefix)))
            {
                return WinUIResources.NamespacesPrefixHasInvalidCharacters;
            }
            // Grouping uses exact string equality, so "a" and "A" are different prefixes; an empty
            // list passes every check and yields null.
            if (namespaces.GroupBy(ns => ns.Prefix).Any(group => group.Count() > 1))
            {
                return WinUIResources.NamespacesSamePrefixAlreadyExists;
            }
            if (namespaces.GroupBy(ns => ns.Uri).Any(group => group.Count() > 1))
            {
                return WinUIResources.NamespacesSameUriAlreadyExists;
            }
            return null;
        }

        private List<XmlNamespace> Namespaces()
        {
            // The grid's empty new row is skipped and missing cells become empty strings, so
            // Validate catches a blank cell instead of meeting a null.
            return _namespacesGridView.Rows.Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow)
                .Select(row => new XmlNamespace(((string)row.Cells[0].Value ?? string.Empty).Trim(), ((string)row.Cells[1].Value ?? string.Empty).Trim()))
                .ToList();
        }
    }
}
