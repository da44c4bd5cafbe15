/*
 * Modal window around a field list: whatever DataContext it is given is passed on to the inner
 * ctlFields element, so that element works on the caller's data directly. OK closes with
 * DialogResult true, Cancel with false, and a left-button press drags the window.
 */
using System.Windows;
using System.Windows.Input;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Dialogs
{
    /// <summary>
    /// Interaction logic for FieldSelectorWindow.xaml
    /// </summary>
    public partial class FieldSelectorWindow : Window
    {
        public FieldSelectorWindow()
        {
            InitializeComponent();
            DataContextChanged += new DependencyPropertyChangedEventHandler(FieldSelectorWindow_DataContextChanged);
        }



        /// <summary>
        /// Always returns true, so OK never keeps the window open.
        /// </summary>
        private bool ConfirmCloseDialog()
        {
            return true;
        }

        private void FieldSelectorWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs on every DataContext change, so replacing the window's data also replaces what
            // ctlFields gets.
            ctlFields.DataContext = this.DataContext;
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

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (ConfirmCloseDialog())
            {
                DialogResult = true;
                Close();
            }
        }
    }
}
