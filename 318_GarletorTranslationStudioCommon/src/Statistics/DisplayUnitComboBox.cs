/*
 * Drop-down list for choosing words, characters or segments as the statistics unit, exposing the
 * choice as a DisplayUnit mapped from the selected item's position.
 */
namespace Garletor.TranslationStudio.Common.Statistics
{
    public class DisplayUnitComboBox : SmallComboBox
    {
        public DisplayUnitComboBox()
        {
            // DropDownList blocks free-text entry, so the selection is always one of the listed
            // items or none.
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            Items.Add(StringResources.ConfirmationStatisticsChartControl_DisplayValue_Words);
            Items.Add(StringResources.ConfirmationStatisticsChartControl_DisplayValue_Characters);
            Items.Add(StringResources.ConfirmationStatisticsChartControl_DisplayValue_Segments);

            SelectedIndex = (int)DisplayUnit.Words;
        }

        public DisplayUnit DisplayUnit
        {
            get { return (DisplayUnit)SelectedIndex; }
            // A value numbered past the last item makes the setter throw, because ComboBox rejects
            // out-of-range indexes.
            set { SelectedIndex = (int)value; }
        }        
    }
}
