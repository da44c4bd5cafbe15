/*
 * Editable list of field definitions bound to whatever collection arrives as DataContext. Toolbar
 * buttons and a right-click on a selected row change the type or content type of all selected
 * fields, add new term fields named in AddFieldsWindow, or delete rows; most edits end by
 * re-fitting the grid columns and refreshing which buttons are enabled. Selection and focus are
 * moved in code after each edit, and an add defers its focus step until the list has built row
 * containers, signalled through _itemAdded. Below converter version 31 the content-type button and
 * last column are removed.
 */
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Dialogs
{
    public partial class FieldsControl : UserControl
    {
        /// <summary>
        /// Set by an add that inserted a row, cleared once the first row has been selected and
        /// focused after container generation.
        /// </summary>
        bool _itemAdded;

        public FieldsControl()
        {
            InitializeComponent();
            DataContextChanged += new DependencyPropertyChangedEventHandler(FieldsControl_DataContextChanged);
            Loaded += FieldsControl_Loaded;
            _itemAdded = false;
            // Lets the add handler focus the new top row only after WPF has generated its
            // ListViewItem; before that ContainerFromIndex returns no container.
            lstFields.ItemContainerGenerator.StatusChanged += new System.EventHandler(ItemContainerGenerator_StatusChanged);

            // Content type fields are only supported with GC version >=3.1
            if (GlossaryConverterDriver.GetGcVersion() < 31)
            {
                // After this removal the right-click handler's column-count check decides whether
                // content changes are still offered.
                buttonContentType.Visibility = Visibility.Collapsed;
                gridFields.Columns.RemoveAt(gridFields.Columns.Count - 1);
            }
        }

        private void FieldsControl_Loaded(object sender, RoutedEventArgs e)
        {
            // SetButtonStatus does nothing until IsLoaded is true, so this call sets the initial
            // button states.
            SetButtonStatus();            
        }

        private void lstFields_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetButtonStatus();
        }

        private void FieldsControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A context that is not enumerable leaves the previous ItemsSource bound. The add and
            // delete handlers cast ItemsSource to ObservableCollection<FieldDefinition>, so that
            // is the collection type callers have to supply.
            if (DataContext != null && DataContext is System.Collections.IEnumerable)
            {
                lstFields.ItemsSource = DataContext as System.Collections.IEnumerable;
            }

            AdjustColumnWidths();

            if (lstFields.Items.Count > 0)
            {
                lstFields.SelectedIndex = 0;
            }
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            AddFieldsWindow wndw = new AddFieldsWindow();

            // Open the window at the usual position
            wndw.WindowStartupLocation = WindowStartupLocation.Manual;
            // Example: a button at screen (400, 300), 80 by 24, with window width 300 gives Top
            // 312 and Left 290, so the dialog is centred horizontally on the button and starts at
            // its vertical middle.
            Point pos = buttonAdd.PointToScreen(new Point(0, 0));
            wndw.Top = pos.Y + buttonAdd.ActualHeight / 2;
            wndw.Left = pos.X + buttonAdd.ActualWidth / 2 - wndw.Width / 2;

            if (wndw.ShowDialog() == true)
            {
                // Loop through all new field names and create definitions
                foreach (string fieldName in wndw.Fields)
                {
                    ObservableCollection<FieldDefinition> fields = (ObservableCollection<FieldDefinition>)lstFields.ItemsSource;

                    // Is there already such a field?
                    if (!fields.Any(f => f.Name == fieldName))
                    {
                        _itemAdded = true;
                        // Each new name goes to the top, so entering "a, b" leaves b above a.
                        fields.Insert(0,
                            new FieldDefinition(fieldName, FieldDefinition.tFieldType.TermField));
                    }
                }

                AdjustColumnWidths();
                SetButtonStatus();
            }
        }

        private void ItemContainerGenerator_StatusChanged(object sender, System.EventArgs e)
        {
            var generator = (ItemContainerGenerator)sender;
            // Acts only once containers exist, and the flag limits this to the first generation
            // after an add.
            if (_itemAdded && generator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                if (lstFields.Items.Count > 0)
                {
                    lstFields.SelectedIndex = 0;
                    (lstFields.ItemContainerGenerator.ContainerFromIndex(0) as ListViewItem).Focus();
                    _itemAdded = false;
                }
            }
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            // If nothing is selected the loop does not run, minIdx stays 0 and the first row is
            // selected afterwards.
            int minIdx = 0;
            ObservableCollection<FieldDefinition> fields = (ObservableCollection<Core.FieldDefinition>)lstFields.ItemsSource;

            // Walking backwards keeps the remaining SelectedItems indexes valid, because each
            // removed row also drops out of the selection. minIdx ends as the position
            // SelectedItems[0] had when it was removed.
            for (int i = lstFields.SelectedItems.Count - 1; i >= 0; i--)
            {
                minIdx = lstFields.Items.IndexOf(lstFields.SelectedItems[i]);
                fields.RemoveAt(minIdx);
            }

            // Select last item if the delete removed the last item in the list
            if (lstFields.Items.Count == 0)
                return;

            // Example: with five rows and only the last (index 4) deleted, four rows remain, 4 is
            // out of range and index 3 is selected instead.
            int newIdx = minIdx;
            if (minIdx >= lstFields.Items.Count)
                newIdx = minIdx - 1;


            AdjustColumnWidths();
            SetButtonStatus();
            lstFields.SelectedIndex = newIdx;
            (lstFields.ItemContainerGenerator.ContainerFromIndex(newIdx) as ListViewItem).Focus();
        }

        private void buttonEntryLevel_Click(object sender, RoutedEventArgs e)
        {
            UpdateFieldType(FieldDefinition.tFieldType.EntryField);
        }

        private void buttonIndexLevel_Click(object sender, RoutedEventArgs e)
        {
            UpdateFieldType(FieldDefinition.tFieldType.IndexField);
        }

        private void buttonTermLevel_Click(object sender, RoutedEventArgs e)
        {
            UpdateFieldType(FieldDefinition.tFieldType.TermField);
        }

        private void buttonContentType_Click(object sender, RoutedEventArgs e)
        {
            if (lstFields.SelectedItems.Count == 0)
                return;

            ContentTypeWindow wndw = new ContentTypeWindow();

            // Only show the content type window if there are non-language fields
            bool anyField = false;
            // Builds the dialog's starting state from the selected non-language fields: while the
            // window's type is Unknown the next field sets it, and a later field with a different
            // content type switches it to Text.
            foreach (FieldDefinition fd in lstFields.SelectedItems)
            {
                if (fd.FieldType != FieldDefinition.tFieldType.Language)
                {
                    anyField = true;
                    // Mixed field content types => go to plain text
                    if (wndw.ContentType == FieldDefinition.tFieldContent.Unknown)
                    {
                        wndw.ContentType = fd.FieldContent;
                    }
                    else if (wndw.ContentType != fd.FieldContent)
                    {
                        wndw.ContentType = FieldDefinition.tFieldContent.Text;
                    }

                    if (fd.FieldContent == FieldDefinition.tFieldContent.Picklist)
                    {
                        // Merge picklist values
                        List<String> mergedValues = wndw.PicklistValues.Union(fd.PicklistValues).ToList();

                        // Union drops duplicates, so picklists {A, B} and {B, C} give A, B, C in
                        // the window.
                        wndw.PicklistValues.Clear();
                        wndw.PicklistValues.AddRange(mergedValues);
                    }
                }
            }

            // A selection holding only language fields opens no dialog.
            if (!anyField)
                return;

            // Content type windows "imports" the picklist contents of all fields that have PickTable as content type

            // Open the window
            if (wndw.ShowDialog() == false)
                return;

            // On OK, set the content type for all selected fields
            foreach (FieldDefinition fd in lstFields.SelectedItems)
            {
                if (fd.FieldType != FieldDefinition.tFieldType.Language)
                {
                    // Language fields are skipped here as well, so they keep their content type.
                    fd.FieldContent = wndw.ContentType;
                    if (wndw.PicklistValues != null)
                    {
                        // The window's list replaces each field's picklist rather than extending
                        // it, so values removed in the dialog are removed from every selected
                        // field.
                        fd.PicklistValues.Clear();
                        fd.PicklistValues.AddRange(wndw.PicklistValues);
                    }
                }
            }

            AdjustColumnWidths();
        }

        private void lstFields_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only clicks inside an already selected row arrive with a column number; column 3 and
            // -1 do nothing.
            switch (GetClickedColumn(e))
            {
                case 1:
                    HandleFieldTypeChange();
                    break;
                case 2:
                    // Requires more than two columns, a count the constructor's column removal can
                    // lower.
                    if (gridFields.Columns.Count > 2)
                    {
                        HandleFieldContentChange();
                    }
                    break;
            }
        }

        private void UpdateFieldType(FieldDefinition.tFieldType type)
        {
            if (lstFields.SelectedItems.Count == 0)
                return;

            foreach (FieldDefinition fd in lstFields.SelectedItems)
            {
                // Applies to every selected row; a non-language type also drops the language name
                // and code and turns Language content into Text, so only a language field keeps
                // language data.
                fd.FieldType = type;

                if (type != FieldDefinition.tFieldType.Language)
                {
                    fd.LanguageName = fd.LanguageCode = null;
                    if (fd.FieldContent == FieldDefinition.tFieldContent.Language)
                    {
                        fd.FieldContent = FieldDefinition.tFieldContent.Text;
                    }
                }
            }

            AdjustColumnWidths();
            SetButtonStatus();
            // Moving to the next row lets the user set types row by row with repeated button
            // clicks.
            MoveSelectionDown();
        }

        private void MoveSelectionDown()
        {
            ListViewItem li;
            // Highest index among the selected rows, found through their containers; stays 0 if
            // none is higher.
            int maxIdx = 0;
            for (int i = 0; i < lstFields.SelectedItems.Count; i++)
            {
                object item = lstFields.SelectedItems[i];
                li = lstFields.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
                int idx = lstFields.ItemContainerGenerator.IndexFromContainer(li);
                if (idx > maxIdx)
                {
                    maxIdx = idx;
                }
            }

            // Example: rows 2 and 5 of eight selected give maxIdx 5, so only row 6 ends selected;
            // if the last row is selected the selection stays as it is.
            if (maxIdx < lstFields.Items.Count - 1)
            {
                lstFields.UnselectAll();
                li = lstFields.ItemContainerGenerator.ContainerFromItem(lstFields.Items[maxIdx + 1]) as ListViewItem;
                li.IsSelected = true;
                li.Focus();
                lstFields.ScrollIntoView(li);
            }
        }

        private void AdjustColumnWidths()
        {
            foreach (GridViewColumn col in gridFields.Columns)
            {
                // A column set to NaN auto-sizes only when first shown; pinning it to its current
                // width and then back to NaN makes WPF measure it again against the changed
                // content.
                if (double.IsNaN(col.Width))
                    col.Width = col.ActualWidth;
                col.Width = double.NaN;
            }
        }

        private void SetButtonStatus()
        {
            if (!IsLoaded)
                return;

            // The buttons depend only on whether any rows exist, not on the selection; the
            // handlers themselves return early or skip rows when nothing applies.
            bool hasItems = lstFields.Items.Count > 0;

            buttonEntryLevel.IsEnabled = hasItems;
            buttonIndexLevel.IsEnabled = hasItems;
            buttonTermLevel.IsEnabled = hasItems;
            buttonDelete.IsEnabled = hasItems;
            buttonContentType.IsEnabled = hasItems;
        }

        private void HandleFieldTypeChange()
        {
            FieldTypeWindow wnd = new FieldTypeWindow();

            // Set initial window state
            wnd.FieldType = FieldDefinition.tFieldType.Unknown;
            // Same merging as for content types: the first selected field sets the start value and
            // mixed types fall back to TermField.
            foreach (FieldDefinition fd in lstFields.SelectedItems)
            {
                if (wnd.FieldType == FieldDefinition.tFieldType.Unknown)
                {
                    wnd.FieldType = fd.FieldType;
                }
                else if (wnd.FieldType != fd.FieldType)
                {
                    wnd.FieldType = FieldDefinition.tFieldType.TermField;
                }
            }

            // Show window
            if (wnd.ShowDialog() == false)
                return;

            // Change field type

            switch (wnd.FieldType)
            {
                // Reuses the toolbar handlers, which ignore their null arguments; a Language or
                // any other result leaves the fields unchanged.
                case FieldDefinition.tFieldType.EntryField: buttonEntryLevel_Click(null, null); break;
                case FieldDefinition.tFieldType.IndexField: buttonIndexLevel_Click(null, null); break;
                case FieldDefinition.tFieldType.TermField: buttonTermLevel_Click(null, null); break;
                default: break;
            }
        }

        private void HandleFieldContentChange()
        {
            buttonContentType_Click(null, null);
        }

        private int GetClickedColumn(MouseButtonEventArgs e)
        {
            // Find click item
            var clickedItem = (DependencyObject)e.OriginalSource;
            // Walks up the visual tree from the clicked element; a click outside any row ends at
            // null and gives -1.
            while (clickedItem != null && !(clickedItem is ListViewItem))
                clickedItem = System.Windows.Media.VisualTreeHelper.GetParent(clickedItem);

            if (clickedItem == null)
                return -1;

            // A click on a row that is not selected returns -1, so right-click acts only on the
            // current selection.
            FieldDefinition fd = (FieldDefinition)lstFields.ItemContainerGenerator.ItemFromContainer(clickedItem);
            List<FieldDefinition> selectedItems = lstFields.SelectedItems.Cast<FieldDefinition>().ToList();

            // Check if the user clicked inside a selected item
            if (fd == null || selectedItems == null || !selectedItems.Contains(fd))
                return -1;

            double clickPosX = e.GetPosition(lstFields).X;

            // Find click column
            int clickedColumn = 0;
            double lastColumntXPos = 0.0;
            foreach (GridViewColumn col in gridFields.Columns)
            {
                // Column widths are summed left to right in the Columns order; with widths 100, 80
                // and 120 a click at X 150 passes the first edge and stops before 180, giving
                // column 1.
                lastColumntXPos += col.ActualWidth;
                if (clickPosX < lastColumntXPos)
                    break;
                clickedColumn++;
            }

            // The left-most column 0 and any index above 3 count as no column.
            if (clickedColumn < 1 || clickedColumn > 3)
                return -1;
            return clickedColumn;
        }
    }
}
