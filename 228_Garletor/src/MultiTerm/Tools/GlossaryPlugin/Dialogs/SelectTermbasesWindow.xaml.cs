/*
 * Shows a list of termbase names, all ticked at first, and lets the user untick some. OK rewrites
 * that same list to hold only the ticked names, and Cancel leaves it as it was. Termbases must be
 * assigned after construction, because its setter builds the checkbox items and binds them to
 * lstTermbases.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Dialogs
{
    /// <summary>
    /// Interaction logic for SelectTermbasesWindow.xaml
    /// </summary>
    public partial class SelectTermbasesWindow : Window
    {
        public ObservableCollection<BoolStringClass> _checkedList;
        private List<string> _termbases;

        public List<string> Termbases
        {
            get{return _termbases;}
            set
            {
                _termbases = value;
                // Each assignment builds a fresh collection, so earlier ticks are dropped.
                _checkedList = new ObservableCollection<BoolStringClass>();
                foreach (var tb in _termbases)
                    _checkedList.Add(new BoolStringClass{IsSelected = true, Text = tb});
                this.lstTermbases.ItemsSource = _checkedList;
            }
        }

        public SelectTermbasesWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            // Clearing before refilling works because the names were already copied into
            // _checkedList. The caller keeps its own list reference and reads the result from it,
            // in the original order.
            _termbases.Clear();
            foreach (var tb in _checkedList)
                if (tb.IsSelected)
                    _termbases.Add(tb.Text);
            this.Close();
        }
        public class BoolStringClass
        {
            public string Text { get; set; }
            public bool IsSelected { get; set; }
        }
    }
}
