/*
 * Registers the order-of-text-boxes page with the settings dialog and keeps
 * OrderOfTextBoxesControl in step with the settings around the base reset, save and refresh.
 */
using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    /// <summary>
    /// A page within the settings dialog for Word 2003WinUI
    /// </summary>
    [FileTypeSettingsPage(Id = "Word2003_OrderOfTextBoxes",
                          Name = "OrderOfTextBoxes_Name",
                          Description = "OrderOfTextBoxes_Description",
                          HelpTopic = "Order_of_Text_Boxes")]
    public class OrderOfTextBoxesPage : AbstractFileTypeSettingsPage<OrderOfTextBoxesControl, OrderOfTextBoxesSettings>
    {
        /// <inheritdoc />
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        /// <inheritdoc />
        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }

        /// <inheritdoc />
        public override void Refresh()
        {
            base.Refresh();
            // After the base refresh, the combo selection is re-read from the settings; UpdateUI
            // throws if the stored value is not one of the control's four entries.
            Control.UpdateUI();
        }
    }
}
