/*
 * Dialog that collects field names typed as one comma-separated string. OK splits, trims and
 * de-duplicates them into Fields and closes with DialogResult true, Cancel closes with false, and
 * a left-button press drags the window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Dialogs
{
    /// <summary>
    /// Interaction logic for AddFieldsWindow.xaml
    /// </summary>
    public partial class AddFieldsWindow : Window
    {
        /// <summary>
        /// Filled only by the OK handler, in typed order; read it after ShowDialog returns true.
        /// </summary>
        public List<string> Fields { get; private set; }

        public AddFieldsWindow()
        {
            InitializeComponent();
            Fields = new List<string>();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // For "Note, Source ,Note" this yields Note and Source; the duplicate check is
            // case-sensitive, and an empty piece, such as after a trailing comma, trims to an
            // empty name that is kept once.
            foreach (string field in txtFields.Text.Split(','))
            {
                string newField = field.Trim();

                // Skip duplicate entries
                if (!Fields.Contains(newField))
                {
                    Fields.Add(newField);
                }                    
            }

            DialogResult = true;
            Close();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only a completely empty box disables OK; whitespace alone still enables it.
            btnOk.IsEnabled = (txtFields.Text != "");
        }
    }
}
