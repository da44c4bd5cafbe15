/*
 * Lets the user pick one of four text box extraction orders from a combo box, and stores the
 * chosen item Id in OrderOfTextBoxesSettings.OrderOfTextBoxesValue. The combo items are built in
 * _comboEntries order, and UpdateUI relies on that order to turn the stored value into an index.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    /// <summary>
    /// User interface controll (to show up inside Studio) for the Word 2003 filter settings
    /// </summary>
    public partial class OrderOfTextBoxesControl : UserControl, IFileTypeSettingsAware<OrderOfTextBoxesSettings>
    {
        private OrderOfTextBoxesSettings _settings;
        private string[] _comboEntries = new string[] {
                                                          "TopLeftBottomRightByRow",
                                                          "TopLeftBottomRightByCol",
                                                          "TopRightBottomLeftByRow",
                                                          "TopRightBottomLeftByCol"
                                                      };

        /// <summary>
        /// Our control
        /// </summary>
        public OrderOfTextBoxesControl()
        {
            InitializeComponent();
            // Items are LocalizableComboItem objects, and the combo shows their Localized
            // property.
            comboExtractionOrder.ValueMember = "Id";
            comboExtractionOrder.DisplayMember = "Localized";
            foreach (string cEntry in _comboEntries)
            {
                LocalizableComboItem localizableEntry = new LocalizableComboItem(cEntry);
                comboExtractionOrder.Items.Add(localizableEntry);
            }
        }

        /// <summary>
        /// Requires a selection: with no selected item the cast yields null, and reading Id throws.
        /// </summary>
        internal string GetSelectedItem()
        {
            return ((LocalizableComboItem)comboExtractionOrder.SelectedItem).Id;
        }

        internal void UpdateSettings()
        {
            _settings.OrderOfTextBoxesValue = GetSelectedItem();
        }


        #region IFileTypeSettingsAware

        /// <summary>
        /// Update the UI
        /// </summary>
        public void UpdateUI()
        {
            int ix = 0;

            // ix counts entries up to the match; for example, "TopRightBottomLeftByRow" gives 2. A
            // stored value that matches none leaves ix at 4, and Items[4] throws an
            // ArgumentOutOfRangeException.
            foreach (string cEntry in _comboEntries)
            {
                if (cEntry == _settings.OrderOfTextBoxesValue) break;
                ix++;
            }

            comboExtractionOrder.SelectedItem = comboExtractionOrder.Items[ix];
        }

        /// <summary>
        /// Holds the settings
        /// </summary>
        public OrderOfTextBoxesSettings Settings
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
