/*
 * Drop-down list for choosing whether statistics show a number, a percentage or both, exposing the
 * choice as a DisplayFormat mapped from the selected item's position.
 */
namespace Garletor.TranslationStudio.Common.Statistics
{
    public class DisplayFormatComboBox : SmallComboBox
    {
        public DisplayFormatComboBox()
        {
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            Items.Add(StringResources.StatisticsDisplayFormat_ShowNumber);
            Items.Add(StringResources.StatisticsDisplayFormat_ShowPercentage);
            Items.Add(StringResources.StatisticsDisplayFormat_ShowNumberAndPercentage);

            SelectedIndex = (int)DisplayFormat.ShowNumber;
        }

        public DisplayFormat DisplayFormat
        {
            // Casting the index only works while items are added in the same order as the enum's
            // numeric values.
            get { return (DisplayFormat)SelectedIndex; }
            set { SelectedIndex = (int)value; }
        }
    }
}
