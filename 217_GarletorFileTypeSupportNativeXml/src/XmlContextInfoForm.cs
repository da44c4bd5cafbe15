/*
 * Edits one XML context definition in a modal dialog, either as one of the built-in standard
 * context types picked from a list or as a custom type whose fields are typed in. The
 * XmlContextInfo setter loads a definition into the controls, and the getter copies the controls
 * back into the same held object. The color and default formatting buttons write their results
 * into that object at once. Picking a list entry fires a handler that either fills and locks the
 * fields or clears and unlocks them, and the text-changed handlers keep description and
 * description XPath from both holding text. Closing with OK is refused while name, code or type is
 * blank.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.WinUI.Properties;
using System.Globalization;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{

    public partial class XmlContextInfoForm : Form
    {
        /// <summary>
        /// The object the getter returns: the text fields are copied into it only when the property
        /// is read, but color and formatting changes are written into it as soon as the user
        /// confirms them.
        /// </summary>
        private Garletor.FileTypeSupport.Native.Xml.FilterSettings.XmlContextInfo _XmlContextInfo = new Garletor.FileTypeSupport.Native.Xml.FilterSettings.XmlContextInfo();
        /// <summary>
        /// Set while one of the two description handlers clears the other box, so that the other
        /// box's TextChanged handler returns at once instead of reacting to that change.
        /// </summary>
        private bool _automaticTextChange;

        public XmlContextInfoForm()
        {
            // Must run first, because the combo box setup below uses controls created here, and
            // its SelectedIndex = 0 fires the change handler wired here.
            InitializeComponent();
            InitializeContextTypesComboBox();
            InitializePurposeComboBox();
        }

        public void SetTitle(string title)
        {
            Text = title;
        }

        public Garletor.FileTypeSupport.Native.Xml.FilterSettings.XmlContextInfo XmlContextInfo
        {
            get
            {
                // Every read copies the current control values into the held object, so two reads
                // return the same instance.
                _XmlContextInfo.ContextType = textBoxContextType.Text;
                _XmlContextInfo.DisplayName = textBoxDisplayName.Text;
                _XmlContextInfo.DisplayCode = textBoxDisplayCode.Text;
                // With no purpose selected, the ContextPurpose read earlier or loaded by the
                // setter is kept.
                if (comboBoxPurpose.SelectedItem != null)
                {
                    _XmlContextInfo.ContextPurpose = ((ContextInfoComboItem)comboBoxPurpose.SelectedItem).ContextPurpose.ToString();
                }
                _XmlContextInfo.Description = textBoxDescription.Text;
                _XmlContextInfo.DescriptionXPath = _textBoxDescriptionXPath.Text;
                // Index 0 is the "Custom" entry added first by InitializeContextTypesComboBox, so
                // any other entry marks a standard context.
                _XmlContextInfo.IsStandardContext = comboBoxStandardContext.SelectedIndex != 0;
                return _XmlContextInfo;
            }
            set
            {
                _XmlContextInfo = value;
                // On null the controls keep whatever they currently show.
                if (value == null) return;
                if (_XmlContextInfo.IsStandardContext)
                {
                    ContextData data = null;
                    foreach (string contextType in StandardContextData.Keys)
                    {
                        data = StandardContextData[contextType];
                        string xmlType = _XmlContextInfo.ContextType;
                        // A type stored as "x-name" is compared as "garletor:name", so both
                        // prefixes find the same standard entry. A bare "x-" is compared as it is.
                        if (xmlType != contextType && xmlType.StartsWith("x-") && xmlType.Length > 2)
                        {
                            xmlType = "garletor:" + xmlType.Substring(2);
                        }
                        if (xmlType != contextType) continue;
                        // Setting Text on a DropDownList selects the matching item, which fires
                        // comboBoxStandardContext_SelectedIndexChanged; that fills and locks the
                        // fields and overwrites DisplayColor with the standard color. If no key
                        // matches, the list selection is not changed.
                        comboBoxStandardContext.Text = data.Name;
                        break;
                    }
                }
                else
                {
                    // If another entry was selected, this fires the change handler, which blanks
                    // and unlocks the fields before the stored values are written.
                    comboBoxStandardContext.SelectedIndex = 0;
                    textBoxDisplayName.Text = _XmlContextInfo.DisplayName;
                    // Assigned after the display name on purpose: in custom mode, setting the name
                    // fires textBoxDisplayName_TextChanged, which overwrites the type with the
                    // lowercased name and the code with an abbreviation, so the stored type and
                    // code must be written after it.
                    textBoxContextType.Text = _XmlContextInfo.ContextType;
                    textBoxDisplayCode.Text = _XmlContextInfo.DisplayCode;
                    // Writing a non-empty description fires textBoxDescription_TextChanged, which
                    // empties the XPath box before the stored XPath is written on the next line.
                    textBoxDescription.Text = _XmlContextInfo.Description;
                    _textBoxDescriptionXPath.Text = _XmlContextInfo.DescriptionXPath;
                }
                // The purpose is matched by comparing enum names with the stored string, and the
                // item is then selected through its display text; an unknown value leaves the
                // current selection.
                ContextInfoComboItems comboBoxItems = new ContextInfoComboItems();
                foreach (ContextInfoComboItem contextInfoComboItem in comboBoxItems)
                {
                    if (contextInfoComboItem.ContextPurpose.ToString() != _XmlContextInfo.ContextPurpose) continue;
                    comboBoxPurpose.Text = contextInfoComboItem.DisplayValue;
                    break;
                }
                ColorConverter c = new ColorConverter();
                // DisplayColor is a string read with the invariant culture, the same format
                // colorButton_Click and the list handler write.
                colorPanel.BackColor = (Color)c.ConvertFromString(null, CultureInfo.InvariantCulture, _XmlContextInfo.DisplayColor);
                // Creates the formatting form only to turn the stored formatting items into the
                // summary shown in textBoxFormatting.
                Framework.AdministrationUI.FontFormattingForm f = new Framework.AdministrationUI.FontFormattingForm();
                IDictionary<string, string> formattingItems = _XmlContextInfo.DefaultFormattingSettings.FormattingItems;
                f.SetFormatSettings(formattingItems);
                textBoxFormatting.Text = f.GetFormattingDescription();
                // Recomputes which of description and XPath is editable from the text just loaded.
                SetEnabledItems();
            }
        }

        /// <summary>
        /// Pairs a localized label with its purpose value; the purpose combo shows DisplayValue
        /// through its DisplayMember.
        /// </summary>
        private class ContextInfoComboItem
        {
            public string DisplayValue { get; set; }
            public ContextPurpose ContextPurpose { get; set; }
        }

        /// <summary>
        /// Each new instance holds Match first and Information second, so the purpose combo's index
        /// 0 is Match.
        /// </summary>
        private class ContextInfoComboItems : List<ContextInfoComboItem>
        {
            public ContextInfoComboItems()
            {
                Add(new ContextInfoComboItem { DisplayValue = XmlFilterResources.XmlContextInfoForm_ContextPurpose_Match, ContextPurpose = ContextPurpose.Match });
                Add(new ContextInfoComboItem { DisplayValue = XmlFilterResources.XmlContextInfoForm_ContextPurpose_Information, ContextPurpose = ContextPurpose.Information });
            }
        }

        /// <summary>
        /// Opens the color dialog on the stored color. On OK the panel and DisplayColor are both
        /// updated, and any other result leaves them unchanged.
        /// </summary>
        private void colorButton_Click(object sender, EventArgs e)
        {
            ColorConverter c = new ColorConverter();
            colorDialog.Color = (Color)c.ConvertFromString(null, CultureInfo.InvariantCulture, _XmlContextInfo.DisplayColor);
            DialogResult res = colorDialog.ShowDialog();
            if (res != DialogResult.OK) return;
            colorPanel.BackColor = colorDialog.Color;
            _XmlContextInfo.DisplayColor = c.ConvertToString(null, CultureInfo.InvariantCulture, colorDialog.Color);
        }

        /// <summary>
        /// Opens the formatting dialog on the stored items; every result except Cancel is applied.
        /// </summary>
        private void buttonDefaultFormatting_Click(object sender, EventArgs e)
        {
            Framework.AdministrationUI.FontFormattingForm form = new Framework.AdministrationUI.FontFormattingForm();
            IDictionary<string, string> formattingItems = _XmlContextInfo.DefaultFormattingSettings.FormattingItems;
            form.SetFormatSettings(formattingItems);
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                return;
            }
            IFormattingGroup formattingGroup = new FormattingGroup();

            List<IFormattingItem> resultFormatSettings = form.GetFormatSettings();
            foreach (IFormattingItem formattingItem in resultFormatSettings)
            {
                formattingGroup.Add(formattingItem);
            }
            textBoxFormatting.Text = form.GetFormattingDescription();
            // A non-empty result replaces the whole settings object with its deflated form, while
            // an empty one clears the existing items in place.
            if (formattingGroup.Count > 0)
            {
                _XmlContextInfo.DefaultFormattingSettings = FormattingInflator.DeflateFormatting(formattingGroup);
                return;
            }
            _XmlContextInfo.DefaultFormattingSettings.FormattingItems.Clear();

        }

        /// <summary>
        /// Puts "Custom" at index 0, then the standard names sorted case-sensitively in the current
        /// UI culture, leaving out the Length type. The closing SelectedIndex = 0 fires the change
        /// handler, which blanks the fields.
        /// </summary>
        private void InitializeContextTypesComboBox()
        {
            comboBoxStandardContext.Items.Clear();
            comboBoxStandardContext.Items.Add(Resources.XMLContentInfoForm_Custom);
            foreach (KeyValuePair<string, ContextData> data in StandardContextData.OrderBy(x => x.Value.Name, StringComparer.Create(System.Threading.Thread.CurrentThread.CurrentUICulture, false)).ToDictionary(k => k.Key, v => v.Value))
            {
                ContextData contextData = StandardContextData[data.Key];
                if (StandardContextData[data.Key].Name != Framework.Core.Utilities.Properties.Resources.StandardContextTypes_Length_Name)
                {
                    comboBoxStandardContext.Items.Add(contextData.Name);
                }
            }
            comboBoxStandardContext.SelectedIndex = 0;

        }

        private void InitializePurposeComboBox()
        {
            comboBoxPurpose.Items.Clear();
            // The items are ContextInfoComboItem objects, so the list shows their DisplayValue
            // instead of ToString().
            comboBoxPurpose.DisplayMember = "DisplayValue";
            ContextInfoComboItems comboBoxItems = new ContextInfoComboItems();
            foreach (ContextInfoComboItem contextInfoComboItem in comboBoxItems)
            {
                comboBoxPurpose.Items.Add(contextInfoComboItem);
            }
            comboBoxPurpose.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a font from a formatting group, starting from Microsoft Sans Serif 8.25 regular;
        /// a null group returns that font. Each key present overrides its default, and the style
        /// flags are OR-ed together, so Bold and Italic both true give Bold | Italic.
        /// </summary>
        private Font GetFormattingFont(IFormattingGroup formatting)
        {
            string fontName = "Microsoft Sans Serif";
            float fontSize = 8.25f;
            bool fontBold = false;
            bool fontItalic = false;
            bool fontUnderline = false;
            bool fontStrikethrough = false;

            if (formatting == null)
            {
                return new Font(fontName, fontSize);
            }

            IFormattingItem item = null;
            if (formatting.TryGetValue("FontName", out item))
            {
                FontName font = item as FontName;
                fontName = font.Value;
            }
            if (formatting.TryGetValue("FontSize", out item))
            {
                FontSize size = item as FontSize;
                fontSize = size.Value;
            }
            if (formatting.TryGetValue("Bold", out item))
            {
                Bold bold = item as Bold;
                fontBold = bold.Value;
            }
            if (formatting.TryGetValue("Italic", out item))
            {
                Italic italic = item as Italic;
                fontItalic = italic.Value;
            }
            if (formatting.TryGetValue("Underline", out item))
            {
                Underline underline = item as Underline;
                fontUnderline = underline.Value;
            }
            if (formatting.TryGetValue("Strikethrough", out item))
            {
                Strikethrough strikethrough = item as Strikethrough;
                fontStrikethrough = strikethrough.Value;
            }

            FontStyle fontStyle = FontStyle.Regular;
            if (fontBold)
                fontStyle = FontStyle.Bold;
            if (fontItalic)
                fontStyle = fontStyle | FontStyle.Italic;
            if (fontUnderline)
                fontStyle = fontStyle | FontStyle.Underline;
            if (fontStrikethrough)
                fontStyle = fontStyle | FontStyle.Strikeout;

            Font result = new Font(fontName, fontSize, fontStyle);

            return result;

        }

        private void comboBoxStandardContext_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Custom: blanks and unlocks every field and shows gray, without changing the stored
            // DisplayColor. Blanking the name also fires the name handler, which empties code and
            // type again.
            if (comboBoxStandardContext.SelectedIndex == 0)
            {
                textBoxContextType.Text = "";
                textBoxContextType.Enabled = true;
                textBoxDisplayName.Text = "";
                textBoxDisplayName.Enabled = true;
                textBoxDisplayCode.Text = "";
                textBoxDisplayCode.Enabled = true;
                textBoxDescription.Text = "";
                textBoxDescription.Enabled = true;
                _textBoxDescriptionXPath.Text = "";
                _textBoxDescriptionXPath.Enabled = true;
                colorPanel.BackColor = Color.Gray;
                colorButton.Enabled = true;
                _textBoxDescriptionXPath.Enabled = true;
            }
            else
            {
                // Finds the key whose display name equals the selected text; that key becomes the
                // context type.
                string ctxType = "";
                ContextData data = null;
                foreach (string contextType in StandardContextData.Keys)
                {
                    data = StandardContextData[contextType];
                    if (comboBoxStandardContext.SelectedItem.ToString() != data.Name)
                    {
                        continue;
                    }
                    ctxType = contextType;
                    break;
                }

                textBoxContextType.Text = ctxType;
                textBoxContextType.Enabled = false;
                textBoxDisplayName.Text = data.Name;
                textBoxDisplayName.Enabled = false;
                textBoxDisplayCode.Text = data.Code;
                textBoxDisplayCode.Enabled = false;
                textBoxDescription.Text = data.Description;
                // Each Enabled = false comes after its Text assignment, because setting the text
                // fires the description handlers, whose SetEnabledItems call would otherwise leave
                // the box enabled.
                textBoxDescription.Enabled = false;
                colorPanel.BackColor = data.Color;
                ColorConverter c = new ColorConverter();
                // Written into the held object now, because the getter does not copy the color.
                _XmlContextInfo.DisplayColor = c.ConvertToString(null, CultureInfo.InvariantCulture, colorPanel.BackColor);

                colorButton.Enabled = false;

                _textBoxDescriptionXPath.Text = String.Empty;
                _textBoxDescriptionXPath.Enabled = false;
            }
        }

        private void XmlContextInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or any other non-OK close skips validation.
            if (DialogResult != DialogResult.OK)
                return;
            // Description and XPath may be empty, but an empty name, code or type blocks an OK
            // close.
            if (textBoxDisplayName.Text.Length == 0 || textBoxDisplayCode.Text.Length == 0 || textBoxContextType.Text.Length == 0)
            {
                MessageBox.Show(XmlFilterResources.EmptyTextFieldsNotAllowed, XmlFilterResources.EmtpyTextFieldsDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        private void textBoxDisplayName_TextChanged(object sender, EventArgs e)
        {
            // Only automatically update the display code for a custom context
            if (comboBoxStandardContext.SelectedIndex != 0)  return;
            // The code is the first three characters in upper case, so "Heading" gives "HEA" and
            // "ab" gives "AB"; the type becomes "heading", lowered with the invariant culture.
            if (textBoxDisplayName.Text.Length > 3)
            {
                textBoxDisplayCode.Text = textBoxDisplayName.Text.Substring(0, 3).ToUpper();
            }
            else if (textBoxDisplayName.Text.Length > 0)
            {
                textBoxDisplayCode.Text = textBoxDisplayName.Text.Substring(0, textBoxDisplayName.Text.Length).ToUpper();
            }
            else
            {
                textBoxDisplayCode.Text = "";
            }

            if (textBoxDisplayName.Text.Length > 0)
                textBoxContextType.Text = textBoxDisplayName.Text.ToLowerInvariant();
            else
                textBoxContextType.Text = "";
        }

        private void textBoxDescription_TextChanged(object sender, EventArgs e)
        {
            if (_automaticTextChange)
            {
                return;
            }
            // Typing a description empties the XPath box, with the flag set so that the XPath
            // handler ignores that change.
            if (!string.IsNullOrEmpty(textBoxDescription.Text))
            {
                _automaticTextChange = true;
                _textBoxDescriptionXPath.Text = string.Empty;
                _automaticTextChange = false;
            }
            SetEnabledItems();
        }

        private void _textBoxDescriptionXPath_TextChanged(object sender, EventArgs e)
        {
            if (_automaticTextChange)
            {
                return;
            }
            // When the description box holds text, it is emptied under the same guard.
            if (!string.IsNullOrEmpty(textBoxDescription.Text))
            {
                _automaticTextChange = true;
                textBoxDescription.Text = string.Empty;
                _automaticTextChange = false;
            }
            SetEnabledItems();
        }

        /// <summary>
        /// Each box is editable only while the other is empty: both are editable when both are
        /// empty, and text in one locks the other.
        /// </summary>
        private void SetEnabledItems()
        {
            textBoxDescription.Enabled = string.IsNullOrEmpty(_textBoxDescriptionXPath.Text);
            _textBoxDescriptionXPath.Enabled = string.IsNullOrEmpty(textBoxDescription.Text);
        }

    }
}
