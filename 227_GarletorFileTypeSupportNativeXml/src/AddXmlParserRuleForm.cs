/*
 * Edits one XML parser rule in a dialog: the rule's selector, its translate, within-text and
 * whitespace settings, its context information, its inline tag-pair formatting and its advanced
 * tag properties. The caller fills the public properties before showing the form and reads them
 * back afterwards. The selector is split by GetRuleType into attribute, element or XPath form, and
 * only one of the three rule controls is parented into _ruleGroupBox at a time. The combo-box
 * change handlers call UpdateButtons and CheckForNotSpecified, which enable or disable the editors
 * and the OK button and clear whichever of context or formatting no longer applies. The
 * sub-dialogs for formatting, context and advanced settings write their results back into the
 * private fields and raise IsDirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Platform;

using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using NativeApi = Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public partial class AddXmlParserRuleForm : Form
    {
        /// <summary>
        /// Values match the item order of comboBoxRuleType, so a RuleType cast to int is used
        /// directly as its SelectedIndex.
        /// </summary>
        public enum RuleType 
        {
            Attribute = 0, 
            Element,
            XPath
        };
        
        
        #region Private Members
        /// <summary>
        /// Indices into comboBoxTagType's items, in the order they are added.
        /// </summary>
        const int TAG_TYPE_WITHIN_TEXT_YES      = 0;
        const int TAG_TYPE_WITHIN_TEXT_NO       = 1;
        const int TAG_TYPE_WITHIN_TEXT_NOT_SPEC = 2;

        /// <summary>
        /// Indices into comboBoxTranslate's items; TRANSLATE_ERROR is the fourth item, selected
        /// only when TranslateStatus is set to an unknown value.
        /// </summary>
        const int TRANSLATE_YES                 = 0;
        const int TRANSLATE_NO                  = 1;
        const int TRANSLATE_NOT_SPEC            = 2;
        const int TRANSLATE_ERROR               = 3;
        
        /// <summary>
        /// Indices into comboBoxWhitespaceSetting's items, mapped to and from the setting names in
        /// WhitespaceSetting.
        /// </summary>
        const int WHITESPACE_INHERIT_FROM_PARENT       = 0;
        const int WHITESPACE_ALWAYS_PRESERVE           = 1;
        const int WHITESPACE_NORMALIZE_WITH_XMLSPACE   = 2;
        const int WHITESPACE_ALWAYS_NORMALIZE          = 3;

        protected RuleType GetRuleType(string rule)
        {
            // "//" or anything shorter cannot name an element or attribute.
            if (rule.Length <= 2)
            {
                return RuleType.XPath;
            }

            if (!rule.StartsWith("//"))
            {
                return RuleType.XPath;
            }

            // Everything below works on the part after the leading "//".
            rule = rule.Substring(2);

            if (string.IsNullOrEmpty(rule))
            {
                return RuleType.XPath;
            }

            int lastSlashIndex = rule.LastIndexOf(@"/");

            // no slash
            if (lastSlashIndex == -1)
            {
                // contains an attribute
                if (rule.IndexOf(@"/@") > -1 || rule[0] == '@')
                {
                    // With no slash left, only a leading '@' can reach this, as in "//@id" giving
                    // "@id".
                    return RuleType.Attribute;
                }

                // attempt to match an element name
                string pattern = string.Format(@"([a-zA-Z])(\w{{{0}}})", rule.Length - 1);
                // The match must be a letter followed by Length - 1 word characters, so it covers
                // the whole string. For "item" the pattern is a letter then \w{3}, which matches;
                // "item[1]" needs six word characters after the letter and does not, so it stays
                // XPath.
                Regex r = new Regex(pattern);

                // not an element name -> xpath
                if (!r.IsMatch(rule))
                {
                    return RuleType.XPath;
                }

                // likely element name
                return RuleType.Element;
            }

            // contains an // -> xpath
            if (rule.IndexOf(@"//") > -1)
            {
                // A "//" after the leading one means a descendant step, which the simple controls
                // cannot show.
                return RuleType.XPath;
            }

            // there's more than 1 slash
            if (lastSlashIndex > 0
                && rule.LastIndexOf(@"/", lastSlashIndex - 1) > -1)
            {
                // A second slash before the last one, as in "a/b/c", is a path of more than two
                // steps.
                return RuleType.XPath;
            }

            // contains an attribute
            if (rule.IndexOf(@"/@") > -1)
            {
                // Exactly one slash followed by '@', as in "para/@lang", is an element plus
                // attribute.
                return RuleType.Attribute;
            }
            
            // One slash with no '@', as in "a/b", has no simple form.
            return RuleType.XPath;
        }


        string      _ContextAttributeName = string.Empty;
        IFormatting _InlineTagPairFormatting = null;
        XmlContextProperties    _XmlContextProperties = null;
        XmlParserRuleAdvancedTagProperties  _AdvancedTagProperties = null;
        
        /// <summary>
        /// Shared with the attribute and element controls through the XmlMetadata setter.
        /// </summary>
        XmlImportMetadata   _XmlMetadata = new XmlImportMetadata();
        /// <summary>
        /// The three rule editors are created once and reused; switching rule type only changes
        /// which one is parented into _ruleGroupBox, so each keeps its text.
        /// </summary>
        ElementRuleControl  _ElementRuleControl = new ElementRuleControl();
        AttributeRuleControl    _AttributeRuleControl = new AttributeRuleControl();
        XPathRuleControl    _XPathRuleControl = new XPathRuleControl();
        
        /// <summary>
        /// Set when the formatting, context or advanced settings change, and also each time
        /// UpdateButtons runs for an element or XPath rule.
        /// </summary>
        bool                _IsDirty = false;
        public bool IsDirty
        {
            get { return _IsDirty; }
        }
        
        /// <summary>
        /// Kept for the life of the form, so each formatting edit reopens the same dialog with its
        /// previous state.
        /// </summary>
        FontFormattingForm _form = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public AddXmlParserRuleForm()
        {
            // The selections below raise the combo boxes' change handlers, which place the element
            // control and run UpdateButtons and CheckForNotSpecified.
            InitializeComponent();

            // Index 1 is RuleType.Element.
            comboBoxRuleType.SelectedIndex = 1;
            comboBoxTranslate.SelectedIndex = TRANSLATE_NOT_SPEC;
            comboBoxTagType.SelectedIndex = TAG_TYPE_WITHIN_TEXT_NOT_SPEC;
            comboBoxWhitespaceSetting.SelectedIndex = 0;

            _ElementRuleControl.Dock = DockStyle.Fill;
            _AttributeRuleControl.Dock = DockStyle.Fill;
            _XPathRuleControl.Dock = DockStyle.Fill;
            
            // Reused by buttonEditFormatting_Click.
            _form = new FontFormattingForm();
        }
        #endregion
        
        #region Public Properties
        /// <summary>
        /// Write-only; the value goes to the attribute and element controls but not to the XPath
        /// control.
        /// </summary>
        public XmlImportMetadata    XmlMetadata
        {
            set 
            {
                _XmlMetadata = value;
                _AttributeRuleControl.XmlMetadata = value;
                _ElementRuleControl.XmlMetadata = value;
            }
        }

        public string XPathSelector
        {
            get
            {
                string xpath = "";
                // Indices 0 and 1 are Attribute and Element, the two forms assembled from parts.
                if (comboBoxRuleType.SelectedIndex < (int)RuleType.XPath)
                {
                    if (comboBoxRuleType.SelectedIndex == (int)RuleType.Attribute)
                    {
                        if (_AttributeRuleControl.ElementText.Length == 0)
                        {
                            xpath = "//@" + _AttributeRuleControl.AttributeText;
                        }
                        else
                        {
                            xpath = "//" + _AttributeRuleControl.ElementText + "/@"
                                + _AttributeRuleControl.AttributeText;
                        }
                    }
                    else
                    {
                        xpath = "//" + _ElementRuleControl.ElementText;
                    }
                }
                else
                {
                    // XPath rules return the typed text unchanged, without a "//" prefix.
                    xpath = _XPathRuleControl.XPathText;
                }
                return (xpath);
            }
            set
            {
                string t;
                // Removes whichever rule control was shown so that only the one for the parsed
                // type is parented below.
                _ruleGroupBox.Controls.Clear();
                switch (GetRuleType(value))
                {
                    case RuleType.Attribute:
                        // Changing the index raises comboBoxRuleType_SelectedIndexChanged, which
                        // for attributes also forces tag type to not specified and translate to
                        // yes.
                        comboBoxRuleType.SelectedIndex = 0;
                        // A value no longer than "//@" leaves the control's previous texts in
                        // place.
                        if (value.Length > 3)
                        {
                            // Strips "//": "//para/@lang" becomes "para/@lang", which is split
                            // into "para" and "lang".
                            t = value.Substring(2);
                            _AttributeRuleControl.Parent = _ruleGroupBox;
                            string elemText;
                            string attrText;

                            GetElementAndAttributeText(t, out elemText, out attrText);
                            _AttributeRuleControl.ElementText = elemText;
                            _AttributeRuleControl.AttributeText = attrText;
                        }
                        break;
                    case RuleType.Element:
                        comboBoxRuleType.SelectedIndex = 1;
                        if (value.Length > 2)
                        {
                            // "//item" gives element text "item".
                            t = value.Substring(2);
                            _ElementRuleControl.Parent = _ruleGroupBox;
                            _ElementRuleControl.ElementText = t;
                        }
                        break;
                    case RuleType.XPath:
                        comboBoxRuleType.SelectedIndex = 2;
                        _XPathRuleControl.Parent = _ruleGroupBox;
                        // XPath rules keep the full string, including any leading slashes.
                        _XPathRuleControl.XPathText = value;
                        break;
                    default:
                        comboBoxRuleType.SelectedIndex = 2;
                        _XPathRuleControl.Parent = _ruleGroupBox;
                        _XPathRuleControl.XPathText = value;
                        break;
                }
            }
        }    
        
        /// <summary>
        /// Maps the translate combo box to "yes", "no" or "inherit"; the error item and no
        /// selection read back as an empty string.
        /// </summary>
        public string TranslateStatus
        {
            get
            {
                switch (comboBoxTranslate.SelectedIndex)
                {
                    case TRANSLATE_YES:         return "yes"; 
                    case TRANSLATE_NO:          return "no"; 
                    case TRANSLATE_NOT_SPEC:    return "inherit"; 
                    default:                    return "";
                }
            }
            set
            {
                // Matching ignores case. Any other value selects the error item, which with tag
                // type not specified makes CheckForNotSpecified disable OK. A null value throws.
                string translateStatus = value.ToLower();
                switch (translateStatus)
                {
                    case "yes":     comboBoxTranslate.SelectedIndex = TRANSLATE_YES; break;
                    case "no":      comboBoxTranslate.SelectedIndex = TRANSLATE_NO; break;
                    case "inherit": comboBoxTranslate.SelectedIndex = TRANSLATE_NOT_SPEC; break;
                    default:        comboBoxTranslate.SelectedIndex = TRANSLATE_ERROR; break;
                }
            }
        }

        // convenience property for "within text" status
        public string WithinTextStatus
        {
            // The not-specified item and no selection both read back as an empty string.
            get
            {
                switch (comboBoxTagType.SelectedIndex)
                {
                    case TAG_TYPE_WITHIN_TEXT_YES:  return "yes";
                    case TAG_TYPE_WITHIN_TEXT_NO:   return "no";
                    default:                        return "";
                }
            }
            set
            {
                // Matching ignores case; any other value, including an empty string, selects not
                // specified.
                string withinTextStatus = value.ToLower();
                switch (withinTextStatus)
                {
                    case "yes":     comboBoxTagType.SelectedIndex = TAG_TYPE_WITHIN_TEXT_YES; break;
                    case "no":      comboBoxTagType.SelectedIndex = TAG_TYPE_WITHIN_TEXT_NO; break;
                    default:        comboBoxTagType.SelectedIndex = TAG_TYPE_WITHIN_TEXT_NOT_SPEC; break;
                }
            }
        }

        // convenience property for whitespace
        public string WhitespaceSetting
        {
            // Unlike the setter, no selection reads back as "InheritFromParent".
            get
            {
                switch (comboBoxWhitespaceSetting.SelectedIndex)
                {
                    case WHITESPACE_INHERIT_FROM_PARENT:      return "InheritFromParent";
                    case WHITESPACE_ALWAYS_PRESERVE:          return "AlwaysPreserve";
                    case WHITESPACE_NORMALIZE_WITH_XMLSPACE:  return "NormalizeWithXmlSpaceOverride";
                    case WHITESPACE_ALWAYS_NORMALIZE:         return "AlwaysNormalize";
                    default:                                  return "InheritFromParent";
                }
            }
            set
            {
                // Matching is case-sensitive, and an unrecognised name leaves the current
                // selection unchanged.
                string whitespaceSetting = value;
                switch (whitespaceSetting)
                {
                    case "InheritFromParent":
                        comboBoxWhitespaceSetting.SelectedIndex = WHITESPACE_INHERIT_FROM_PARENT;
                        break;
                    case "AlwaysPreserve":
                        comboBoxWhitespaceSetting.SelectedIndex = WHITESPACE_ALWAYS_PRESERVE;
                        break;
                    case "NormalizeWithXmlSpaceOverride":
                        comboBoxWhitespaceSetting.SelectedIndex = WHITESPACE_NORMALIZE_WITH_XMLSPACE;
                        break;
                    case "AlwaysNormalize":
                        comboBoxWhitespaceSetting.SelectedIndex = WHITESPACE_ALWAYS_NORMALIZE;
                        break;
                }
            }
        }
        
        public XmlContextProperties XmlContextProperties
        {
            // Returns the form's own instance, not a copy.
            get { return (_XmlContextProperties); }
            set 
            {
                if (value != null) 
                {
                    // A clone is stored, so edits made in this form do not touch the caller's
                    // object until it reads the property back.
                    _XmlContextProperties = (XmlContextProperties)value.Clone();
                    textBoxContextInfo.Text = GetContextInfoDescription(_XmlContextProperties);
                }
                else
                {
                    _XmlContextProperties = null;
                    textBoxContextInfo.Text = string.Empty;
                }

            }
        }

        public IFormatting TagPairFormatting
        {
            // Returns the form's own instance, not a copy.
            get { return (_InlineTagPairFormatting); }
            set 
            {         
                if (value != null) 
                {
                    // Stores a clone, and builds the description with a separate
                    // FontFormattingForm so the shared _form is not loaded here.
                    _InlineTagPairFormatting = (IFormatting)value.Clone();
                    FontFormattingForm fontWrapper = new FontFormattingForm();
                    fontWrapper.SetFormattingProperties(_InlineTagPairFormatting);
                    textBoxFormatting.Text = fontWrapper.GetFormattingDescriptionString();
                }
                else
                {
                    _InlineTagPairFormatting = null;
                    textBoxFormatting.Text = string.Empty;
                }
            }
        }
        
        public XmlParserRuleAdvancedTagProperties   AdvancedTagProperties
        {
            get { return _AdvancedTagProperties; }
            set { _AdvancedTagProperties = value; }
        }
        #endregion

        #region Button Clicks
        /// <summary>
        /// Shows the rule control for the new type. Attribute rules force tag type to not specified
        /// and translate to yes; UpdateButtons then disables all tag settings, since they do not
        /// apply to attributes.
        /// </summary>
        private void comboBoxRuleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ruleGroupBox.Controls.Clear();
            switch (comboBoxRuleType.SelectedIndex)
            {
                case (int)RuleType.Attribute:
                    _AttributeRuleControl.Parent = _ruleGroupBox;
                    // These assignments raise their own change handlers, which run UpdateButtons
                    // and CheckForNotSpecified before the call below.
                    comboBoxTagType.SelectedIndex = 2;
                    comboBoxTranslate.SelectedIndex = 0;
                    UpdateButtons();
                    break;
                case (int)RuleType.Element:
                    _ElementRuleControl.Parent = _ruleGroupBox;
                    UpdateButtons();
                    break;
                case (int)RuleType.XPath:
                    _XPathRuleControl.Parent = _ruleGroupBox;
                    UpdateButtons();
                    break;
            }
        }

        private void buttonEditFormatting_Click(object sender, EventArgs e)
        {
            // With no formatting yet, the shared dialog opens with whatever it held from its last
            // use.
            if (_InlineTagPairFormatting != null)
            {
                _form.SetFormattingProperties(_InlineTagPairFormatting);
            }

            DialogResult result = _form.ShowDialog();

            // did the user cancel?
            if (result == DialogResult.Cancel)
            {
                return;
            }

            // Replaced by a new object holding only the dialog's items, rather than changing the
            // previous one.
            _InlineTagPairFormatting = new Formatting();

            List<IFormattingItem> settings = _form.GetFormatSettings();
            foreach (IFormattingItem setting in settings)
            {
                _InlineTagPairFormatting.Add(setting);
            }

            // An empty result is stored as null so TagPairFormatting reports no formatting instead
            // of an empty set.
            if (_InlineTagPairFormatting.Count == 0)
            {
                _InlineTagPairFormatting = null;
                textBoxFormatting.Text = string.Empty;
            }
            else
            {
                textBoxFormatting.Text = _form.GetFormattingDescriptionString();
            }
            
            // Set on every confirmed edit, even if the formatting came out the same.
            _IsDirty = true;
        }

        private void buttonEditContextInfo_Click(object sender, EventArgs e)
        {
            XmlContextPropertiesForm contextInfoDialog = new XmlContextPropertiesForm();
            // The form's own instance is passed, not a clone.
            contextInfoDialog.XmlContextProperties = _XmlContextProperties;

            DialogResult result = contextInfoDialog.ShowDialog();
            if (result == DialogResult.Cancel) 
            {
                return;
            }

            // Combined with |= so an earlier change is not lost when this dialog reports none.
            _IsDirty |= contextInfoDialog.IsDirty;

            _XmlContextProperties = contextInfoDialog.XmlContextProperties; 

            textBoxContextInfo.Text = GetContextInfoDescription(_XmlContextProperties);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Joins the display names of the context entries, each followed by "; ", so two entries
        /// "A" and "B" give "A; B; ". Returns an empty string for null properties or items.
        /// </summary>
        private string GetContextInfoDescription(XmlContextProperties contextProperties)
        {
            string description = "";
            if (contextProperties != null && contextProperties.Items != null)
            {
                foreach (XmlContextInfo info in contextProperties.Items)
                {
                    if (info.IsStandardContext)
                    {
                        // Standard contexts are described by their registered name; types not in
                        // the table add nothing.
                        NativeApi.StandardContextTypes.ContextData data = null;
                        string name = info.ContextType;

                        // A standard type with the "x-" prefix that is not found directly is
                        // looked up again as "garletor:" plus the rest. For example, "x-foo"
                        // becomes "garletor:foo". Unknown standard types are left out.
                        if (!NativeApi.StandardContextTypes.StandardContextData.ContainsKey(name) && name.StartsWith("x-") && name.Length > 2)
                        {
                            name = "garletor:" + name.Substring(2);
                        }
                        if (NativeApi.StandardContextTypes.StandardContextData.ContainsKey(name))
                        {
                            data = NativeApi.StandardContextTypes.StandardContextData[name];
                        }
                        if (data != null)
                        {
                            description += data.Name + "; ";
                        }
                    }
                    else
                    {
                        // Non-standard contexts use their own display name.
                        description += info.DisplayName + "; ";
                    }
                }
            }
            return description;
        }

        private void GetElementAndAttributeText(string input, out string elementName, out string attributeName)
        {
            if (input[0] == '@')
            {
                elementName = "";
                attributeName = input.Substring(1);
                return;
            }

            int atIndex = input.IndexOf("/");

            if (atIndex == -1 || atIndex >= input.Length-1)
            {
                elementName = "";
                attributeName = "";
                return;
            }

            elementName = input.Substring(0, atIndex);
            attributeName = input.Substring(atIndex + 2, input.Length - (atIndex + 2));
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Shows the help topic for this dialog and marks the request handled before passing it to
        /// the base class.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp("Add_Edit_Rule");
            hevent.Handled = true;
            
            base.OnHelpRequested(hevent);
        } 
        
        #endregion

        #region Event Handler Code and Methods
        /// <summary>
        /// Validates on OK only. Setting DialogResult to None keeps the dialog open. The checks run
        /// one after the other, so one click can show two warnings.
        /// </summary>
        private void buttonPanel1_ButtonClicked(System.Windows.Forms.Button sender, Garletor.Desktop.Platform.Buttons buttonType)
        {
            // if OK allow the event to pass through...
            if (buttonType == Buttons.OK)
            {
                switch (comboBoxRuleType.SelectedIndex)
                {
                    case (int)RuleType.Attribute:
                        // Attribute rules need an attribute name with no slash.
                        if (_AttributeRuleControl.AttributeText.Length == 0)
                        {
                            MessageBox.Show(
                                    XmlFilterResources.AddXmlParserRuleFormAttributeFieldCannotBeEmpty,
                                    XmlFilterResources.AddXmlParserRuleFormCannotBeEmptyTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            DialogResult = DialogResult.None;
                        }
                        if (_AttributeRuleControl.AttributeText.IndexOf("/") > -1)
                        {
                            MessageBox.Show(
                                    XmlFilterResources.AddXmlParserRuleFormAttributeFieldCannotHaveSlashes,
                                    XmlFilterResources.AddXmlParserRuleFormCannotHaveSlashesTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            DialogResult = DialogResult.None;
                        }
                        break;
                    case (int)RuleType.Element:
                        // Element rules need an element name with no slash.
                        if (_ElementRuleControl.ElementText.Length == 0)
                        {
                            MessageBox.Show(
                                    XmlFilterResources.AddXmlParserRuleFormElementFieldCannotBeEmpty,
                                    XmlFilterResources.AddXmlParserRuleFormCannotBeEmptyTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            DialogResult = DialogResult.None;
                        }
                        if (_ElementRuleControl.ElementText.IndexOf("/") > -1)
                        {
                            MessageBox.Show(
                                    XmlFilterResources.AddXmlParserRuleFormElementFieldCannotHaveSlashes,
                                    XmlFilterResources.AddXmlParserRuleFormCannotHaveSlashesTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            DialogResult = DialogResult.None;
                        }
                        break;
                    case (int)RuleType.XPath:
                        // XPath rules only need to be non-empty; the text is not parsed here.
                        if (_XPathRuleControl.XPathText.Length == 0)
                        {
                            MessageBox.Show(
                                    XmlFilterResources.AddXmlParserRuleFormXPathFieldCannotBeEmpty,
                                    XmlFilterResources.AddXmlParserRuleFormCannotBeEmptyTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            DialogResult = DialogResult.None;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Tag type decides which of formatting and context can be edited, and together with
        /// translate whether OK is enabled.
        /// </summary>
        private void comboBoxTagType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            CheckForNotSpecified();
        }

        /// <summary>
        /// Enables the tag-setting controls that apply to the current rule type and tag type. For
        /// element and XPath rules, within text yes allows formatting and clears the context; any
        /// other tag type allows context and clears the formatting. Clearing goes through the
        /// public properties so the description boxes are emptied too.
        /// </summary>
        private void UpdateButtons()
        {
            switch (comboBoxRuleType.SelectedIndex)
            {
                case (int)RuleType.Attribute:
                    // Attribute rules disable all tag settings and leave any stored formatting or
                    // context as it is.
                    buttonEditContextInfo.Enabled = false;
                    buttonEditFormatting.Enabled = false;
                    _AdvancedSettingsButton.Enabled = false;
                    comboBoxWhitespaceSetting.Enabled = false;
                    comboBoxTagType.Enabled = false;
                    comboBoxTranslate.Enabled = false;
                    break;
                case (int)RuleType.Element:
                case (int)RuleType.XPath:
                    comboBoxTagType.Enabled = true;
                    comboBoxTranslate.Enabled = true;
                    comboBoxWhitespaceSetting.Enabled = true;
                    _AdvancedSettingsButton.Enabled = true;
                    if (comboBoxTagType.SelectedIndex == TAG_TYPE_WITHIN_TEXT_YES)
                    {
                        buttonEditContextInfo.Enabled = false;
                        buttonEditFormatting.Enabled = true;
                        XmlContextProperties = null;
                        // Marked dirty on every run of this branch, whether or not anything was
                        // cleared.
                        _IsDirty = true;
                    }
                    else
                    {
                        buttonEditContextInfo.Enabled = true;
                        buttonEditFormatting.Enabled = false;
                        TagPairFormatting = null;
                        _IsDirty = true;
                    }
                    break;
            }
        }

        private void comboBoxTranslate_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckForNotSpecified();
        }

        private void CheckForNotSpecified()
        {
            // Does nothing while the button panel has no OK button.
            Button btn = buttonPanel1.GetButton(Buttons.OK);
            if (btn == null)
            {
                return;
            }

            // OK is disabled only for the pair tag type not specified plus translate error; every
            // other combination enables it.
            if (comboBoxTagType.SelectedIndex == TAG_TYPE_WITHIN_TEXT_NOT_SPEC &&
                comboBoxTranslate.SelectedIndex == TRANSLATE_ERROR)
            {
                btn.Enabled = false;
            }
            else
            {
                btn.Enabled = true;
            }
        }

        private void _AdvancedSettingsButton_Click(object sender, EventArgs e)
        {
            // The current advanced properties are passed as they are, and the dialog's result
            // replaces them unless it is cancelled.
            AdvancedTagPropertiesForm advForm = new AdvancedTagPropertiesForm();
            advForm.AdvancedTagProperties = _AdvancedTagProperties;

            DialogResult result = advForm.ShowDialog(this);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            _AdvancedTagProperties = advForm.AdvancedTagProperties;
            // Combined with |= so earlier changes are not lost when this dialog reports none.
            _IsDirty |= advForm.IsDirty;
        }
        #endregion
    }
}
