using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Dialogs
{
    /// <summary>
    /// Interaction logic for LanguagesWindow.xaml
    /// </summary>
    public partial class LanguagesWindow : Window
    {
        /// <summary>
        /// The text used to preselect the nearest language when the window loads.
        /// </summary>
        String _initialSelection;

        public Core.FieldDefinition SelectedLanguage;
        public List<Core.FieldDefinition> SelectedLanguages;

        /// <summary>
        /// Every entry holds a language FieldDefinition in its Tag; the list shows the name, and
        /// the code sits in column 1 of the DrarovexLanguages table.
        /// </summary>
        public LanguagesWindow(String initialSelection)
        {
            InitializeComponent();

            _initialSelection = initialSelection;

            // Add all languages to the listview
            for (int i = 0; i < Core.DrarovexMapper.DrarovexLanguages.GetLength(0); i++)
            {
                // Add the resource/language combo
                Core.FieldDefinition l = new Core.FieldDefinition(
                    Core.DrarovexMapper.DrarovexLanguages[i, 0], Core.FieldDefinition.tFieldType.Language);
                l.LanguageCode = Core.DrarovexMapper.DrarovexLanguages[i, 1];
                l.LanguageName = Core.DrarovexMapper.DrarovexLanguages[i, 0];

                // Add just the language to the listview
                ListViewItem item = new ListViewItem();
                item.Content = l.LanguageName;
                item.Tag = l;
                lstLanguages.Items.Add(item);
            }

            Loaded += new RoutedEventHandler(LanguagesWindow_Loaded);
        }
         
        private void LanguagesWindow_Loaded(object sender, RoutedEventArgs e)
        {
            lstLanguages.Focus();

            // Try to find a language name that matches the old label as close as possible (typing simulation)
            int selectionIdx = FindNearestItem(_initialSelection);

            // Select the item
            lstLanguages.SelectedIndex = selectionIdx;
            // ScrollIntoView generates the container, so ContainerFromIndex can find it for
            // focusing on the next line.
            lstLanguages.ScrollIntoView(lstLanguages.Items[selectionIdx]);
            (lstLanguages.ItemContainerGenerator.ContainerFromIndex(selectionIdx) as ListViewItem).Focus();
        }


        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Closes with a true result even with nothing selected; SelectedLanguage and
        /// SelectedLanguages then stay null.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;

            if (lstLanguages.SelectedItem != null)
            {
                SelectedLanguage = (Core.FieldDefinition)((ListViewItem)lstLanguages.SelectedItem).Tag;

                SelectedLanguages = new List<Core.FieldDefinition>();

                foreach (ListViewItem item in lstLanguages.SelectedItems)
                {
                    SelectedLanguages.Add((Core.FieldDefinition)item.Tag);
                }
            }
            
            Close();
        }

        private void lstLanguages_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Perform my "OK" click
            btnOk_Click(null, null);
        }

        /// <summary>
        /// Works like typing ahead: the current position moves forward while the next prefix length
        /// still matches, and the search stops at the longest matching prefix. The list has to be
        /// sorted case-insensitively by name for this to work.
        /// </summary>
        private int FindNearestItem(String pattern)
        {
            int currentMatchLength = 0;
            int pos = 0;

 
            for (pos = 0; pos < lstLanguages.Items.Count; )
            {
                // Advance if match and better than next one
                while (Match(pos, pattern, currentMatchLength) && Smaller(pos, pattern, currentMatchLength + 1) )
                {
                    if (pos < lstLanguages.Items.Count - 1)
                        pos++;      // Pos is not at the end
                    else
                        break;
                }

                // If entry at pos matches, increase length
                if (Match(pos, pattern, currentMatchLength + 1))
                {
                    currentMatchLength++;
                }
                else           // If not, if the maximum number of letters has been exceeded
                    break;
            }

            
            // If a better option AFTER the exact match is available, select that instead (of searching "code" in a list with "cod" and later "code")
            if (Match(pos, pattern, pattern.Length) || pos == 0)
                return pos;

            return pos - 1;
        }

        // For search limited to the length of the pattern, match the pattern with the prefix of the item at pattern pos
        // (Performs a different check than Smaller)
        private bool Match(int listPos, String pattern, int length)
        {
            string strLabel = (lstLanguages.Items[listPos] as ListViewItem).Content.ToString();

            // If both the pattern and the label are shorter than were looking at: The strings can't be equal
            if (length > pattern.Length && length > strLabel.Length)
                return false;

            return (String.Compare(strLabel, 0, pattern, 0, length, true) == 0);
        }

        // For search limited to the length of the pattern, check if the item at listPos is "smaller" than the pattern
        private bool Smaller(int listPos, String pattern, int length)
        {
            string strLabel = (lstLanguages.Items[listPos] as ListViewItem).Content.ToString();

            // If both the pattern and the label are shorter than were looking at: The strings can't be equal
            if (length > pattern.Length && length > strLabel.Length)
                return false;

            // Pattern is larger than the language label because it has additional symbols at the end => smaller
            if (length > pattern.Length)
                return true;

            // Position is smaller if the case-insensitivi string comparision returns negativ (=> "Less than"
            return (String.Compare(strLabel, 0, pattern, 0, length, true) < 0);
        }

    }
}
