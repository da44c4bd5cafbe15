/*
 * Shows the common Word 2003 filter options as check boxes and a hyperlink combo box, and copies
 * them to and from a CommonSettings object as string values. Assigning Settings stores the object
 * and calls UpdateUI, which reads each value into a control. UpdateSettings writes the controls
 * back. Settings must be assigned before either method runs, because both dereference the stored
 * object. The hyperlink choice is an item Id in the combo and a short value in the settings, and
 * the two are joined by index through two parallel arrays.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    /// <summary>
    /// User control
    /// </summary>
    public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        private CommonSettings _settings;

        /// <summary>
        /// Item Ids for the hyperlink combo, in the order the constructor adds them. Index i here
        /// pairs with index i of _comboHyperlinkValues, so both arrays must keep the same length
        /// and order.
        /// </summary>
        private string[] _comboHyperlinkEntries = new string[] {
                "Alwaysprocesshyperlinks",
                "Extractonlyhyperlinkstext",
                "Neverprocesshyperlinks" };

        private string[] _comboHyperlinkValues = new string[] { "On", "Partial", "Off" };

        /// <summary>
        /// Constructor
        /// </summary>
        public CommonSettingsControl()
        {
            InitializeComponent();

            // DisplayMember makes the combo show each item's Localized property, while the Id is
            // what UpdateSettings reads back.
            comboDocHyperlinks.ValueMember = "Id";
            comboDocHyperlinks.DisplayMember = "Localized";
            for (int i = 0; i < _comboHyperlinkEntries.GetLength(0); i++)
            {
                var cEntry = _comboHyperlinkEntries[i];
                var localizableEntry = new LocalizableComboItem(cEntry);
                comboDocHyperlinks.Items.Add(localizableEntry);
            }
        }

        internal void UpdateSettings()
        {
            string selectedHyperLink = "";
              
            // With no selection the Id stays empty and the switch falls to its default, which
            // stores "Default".
            if (comboDocHyperlinks.SelectedItem != null)
                selectedHyperLink = ((LocalizableComboItem)comboDocHyperlinks.SelectedItem).Id;

            switch (selectedHyperLink)
            {
                case "Alwaysprocesshyperlinks":
                    _settings.HyperlinkProcessing = "On";
                    break;
                case "Extractonlyhyperlinkstext":
                    _settings.HyperlinkProcessing = "Partial";
                    break;
                case "Neverprocesshyperlinks":
                    _settings.HyperlinkProcessing = "Off";
                    break;
                default:
                    _settings.HyperlinkProcessing = "Default";
                    break;
            }

            // Every box becomes one of two fixed strings, so any other stored value is replaced on
            // save. For example, a CommentProcessing of "Default" shows as checked in UpdateUI,
            // which only tests for "Off", and is saved back as "On".
            _settings.CommentProcessing = (checkExtractComments.Checked) ? "On" : "Off";
            _settings.WordDocPropertyContentsDisplay = (checkExtractProperties.Checked) ? "On" : "Off";
            _settings.DisplayComplexScriptsAndAsianTextFontSettings = (checkDocComplex.Checked) ? "On" : "Off";
            _settings.NonAcceptedOrRejectedChangesHandling = (checkChangesHandling.Checked) ? "Ignore": "StopConversion";
            _settings.BreakTagType = (checkSoftReturnsAsStructure.Checked) ? "External" : "Internal";
            _settings.ProcessBookmarks = (checkBoxBookMark.Checked) ? "True" : "False";
            _settings.Processtw4winMarkstyle = (checkBoxtw4winMark.Checked) ? "True" : "False";
            _settings.SpecialSymbolCharactersDisplay = (cb_SymbolsAsTags.Checked) ? "Tag": "Text";
        }

        #region IFileTypeSettingsAware

        /// <summary>
        /// Update the UI
        /// </summary>
        public void UpdateUI()
        {
            // Update stuff
            checkExtractComments.Checked = (_settings.CommentProcessing != "Off");
            checkExtractProperties.Checked = (_settings.WordDocPropertyContentsDisplay == "On");
            checkDocComplex.Checked = (_settings.DisplayComplexScriptsAndAsianTextFontSettings == "On");
            checkChangesHandling.Checked = (_settings.NonAcceptedOrRejectedChangesHandling == "Ignore");
            checkSoftReturnsAsStructure.Checked = (_settings.BreakTagType == "External");
            checkBoxBookMark.Checked = (_settings.ProcessBookmarks == "True");
            checkBoxtw4winMark.Checked = (_settings.Processtw4winMarkstyle == "True");
            
            // Set the combobox:
            for (int i = 0; i < _comboHyperlinkEntries.GetLength(0); i++)
            {
                // The loop bound comes from the entry array but this line indexes the value array,
                // and Items[i] below assumes the combo still holds the entries in constructor
                // order. For example, "Partial" matches i = 1 and selects the
                // Extractonlyhyperlinkstext item. If nothing matches, such as "Default", the
                // previous selection is left as it was.
                string cEntryVal = _comboHyperlinkValues[i];

                if (cEntryVal == _settings.HyperlinkProcessing)
                {
                    comboDocHyperlinks.SelectedItem = comboDocHyperlinks.Items[i];
                }
            }

            cb_SymbolsAsTags.Checked = (_settings.SpecialSymbolCharactersDisplay == "Tag");
        }
        /// <summary>
        /// Holds the settings
        /// </summary>
        public CommonSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
                UpdateUI();
            }
        }
        #endregion
    }
}
