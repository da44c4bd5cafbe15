/*
 * Lets the user drag file rows from a data grid onto folder nodes of a tree view, and drag tree
 * folders onto other tree nodes, passing each drop to MoveFiles or MoveFolder on the
 * PreviewViewModel held in DataContext. The mouse-down handlers record _dragStartPoint, and the
 * mouse-move handlers start DoDragDrop once the pointer passes the system drag thresholds. During
 * a drag, DragOver marks the hovered node bold through _lastHoverItem, and Drop or DragLeave
 * clears it. Grid rows travel under the "MyGridItems" format, while folder drops are recognised by
 * the PackageFolderModel type format. The code also aligns nested file-name grids when they load
 * and lets Space flip toggle buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Platform.UI.Helpers;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
    /// <summary>
    /// Interaction logic for PreviewView.xaml
    /// </summary>
    public partial class PreviewView : UserControl
    {
        /// <summary>
        /// Shared by the grid and tree mouse handlers. It is always taken with GetPosition(null),
        /// so it is only compared with positions read the same way.
        /// </summary>
        private Point _dragStartPoint;
        /// <summary>
        /// Snapshot of the grid selection, taken in the Preview mouse-down before the grid handles
        /// the click, so a multi-row selection survives a click on one of its rows. It is null when
        /// the clicked row was not already selected.
        /// </summary>
        List<object> _originalSelection;
        /// <summary>
        /// The tree node currently shown bold as a drop target. DragOver sets it, and Drop and
        /// DragLeave reset it.
        /// </summary>
        private TreeViewItem _lastHoverItem;
        public PreviewView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Only the first added cell is examined. Its text is copied into SelectedCellString only
        /// when that column's SortMemberPath is "FileName". An invalid cell, a row that is not an
        /// ICreatePackageFileItem, another column or a null value leaves SelectedCellString
        /// unchanged.
        /// </summary>
        private void MergeFiles_DataGrid_SelectedCellsChanged(object sender,SelectedCellsChangedEventArgs e)
        {
            if (e.AddedCells == null || e.AddedCells.Count == 0)
                return;
            var selected = e.AddedCells[0];
                ICreatePackageFileItem rowData = selected.IsValid ? selected.Item as ICreatePackageFileItem : null;
            var columnKey = selected.Column?.SortMemberPath;

            if (rowData == null || string.IsNullOrEmpty(columnKey) ||
                columnKey != "FileName") return;
            {
                // Reads the property named by the column through reflection. This relies on the
                // row type having a public FileName property.
                var value = rowData.GetType()
                    .GetProperty(columnKey)
                    .GetValue(rowData, null);

                if (value == null)
                    return;
                rowData.SelectedCellString = value.ToString();
            }
        }

        /// <summary>
        /// The bold highlight is cleared before anything else, so it goes away whether or not
        /// either drop branch runs. In both branches the source folder is the tree's SelectedItem.
        /// </summary>
        private void TreeView_Drop(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            if (_lastHoverItem != null)
            {
                SetTreeViewItemBold(_lastHoverItem, false);
                _lastHoverItem = null;
            }
            if (e.Data.GetDataPresent("MyGridItems"))
            {

                // Grid drags supply either a List<object> or an object[], and both satisfy this
                // IList<object> cast.
                var draggedItems = ((IList<object>)e.Data.GetData("MyGridItems"))
                    .Cast<ICreatePackageFileItem>();
                var sourceItems = draggedItems.Select(i => i.PackageFileData);

                var sourcePackageFolderModel = (IPackageFolderModel)tv.SelectedItem;

                var treeViewItemUnderMouse = GetTreeViewItemUnderMouse(e.OriginalSource);
                var destinationPackageFolderModel = (IPackageFolderModel)treeViewItemUnderMouse.DataContext;
                var viewModel = (PreviewViewModel)DataContext;
                
                viewModel.MoveFiles(sourceItems, sourcePackageFolderModel.PackageData, destinationPackageFolderModel.PackageData);
            }
            else if (e.Data.GetDataPresent(typeof(PackageFolderModel)))
            {
                var draggedFolder = (IPackageFolderModel)e.Data.GetData(typeof(PackageFolderModel));
                var sourceFolder = (IPackageFolderModel)tv.SelectedItem;
                var targetTreeViewItem = GetTreeViewItemUnderMouse(e.OriginalSource);
                // A folder dropped anywhere other than a tree node is ignored.
                if (targetTreeViewItem != null)
                {
                    var destinationFolder = (IPackageFolderModel)targetTreeViewItem.DataContext;
                    var viewModel = (PreviewViewModel)DataContext;
                    viewModel.MoveFolder(draggedFolder.Folder, sourceFolder.PackageData, destinationFolder.PackageData);
                }
            }
        }

        /// <summary>
        /// A move is allowed only onto a root folder whose Root differs from the selected folder's
        /// Root. For example, dragging from a folder under root A over root B makes B bold with
        /// Move, while hovering over root A or over any non-root folder gives None.
        /// </summary>
        private void TreeView_DragOver(object sender, DragEventArgs e)
        {
            // Indicate whether drop is allowed
            TreeViewItem targetItem = GetTreeViewItemUnderMouse(e.OriginalSource);
            if (targetItem == null)
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }

            // Reset previous
            if (_lastHoverItem != null && _lastHoverItem != targetItem)
            {
                SetTreeViewItemBold(_lastHoverItem, false);
            }

            _lastHoverItem = targetItem;
            TreeView tv = (TreeView)sender;
            var sourcePackageFolderModel = (IPackageFolderModel)tv.SelectedItem;
            var destinationPackageFolderModel = (IPackageFolderModel)targetItem.DataContext;
            if (destinationPackageFolderModel.IsRootFolder && sourcePackageFolderModel.Folder.Root != destinationPackageFolderModel.Folder.Root)
            {
                SetTreeViewItemBold(targetItem, true);
                e.Effects = DragDropEffects.Move;
            }
            else
                e.Effects = DragDropEffects.None;

            e.Handled = true;
        }

        /// <summary>
        /// Clears the hover highlight when the drag leaves, so no node stays bold after a cancelled
        /// drag.
        /// </summary>
        private void TreeView_DragLeave(object sender, DragEventArgs e)
        {
            if (_lastHoverItem != null)
            {
                SetTreeViewItemBold(_lastHoverItem, false);
                _lastHoverItem = null;
            }
        }
        /// <summary>
        /// Changes the FontWeight of the TextBlock that the FindVisualChild helper returns for the
        /// item. A null item or a missing TextBlock makes the call do nothing.
        /// </summary>
        private void SetTreeViewItemBold(TreeViewItem item, bool isBold)
        {
            if (item == null)
                return;
            var textBlock = VisualTreeService.FindVisualChild<TextBlock>(item) as TextBlock;
            if (textBlock != null)
            {
                textBlock.FontWeight = isBold ? FontWeights.Bold : FontWeights.Normal;
            }
        }
        /// <summary>
        /// Walks visual parents from the event source to the nearest enclosing TreeViewItem. It
        /// returns null if the source is not a DependencyObject or no ancestor matches.
        /// </summary>
        private TreeViewItem GetTreeViewItemUnderMouse(object source)
        {
            DependencyObject dep = source as DependencyObject;
            while (dep != null && !(dep is TreeViewItem))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            return dep as TreeViewItem;
        }
        /// <summary>
        /// A press outside any row returns early, so _dragStartPoint and _originalSelection keep
        /// the values from the previous press.
        /// </summary>
        private void DataGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var row = VisualUpwardSearch<DataGridRow>(e.OriginalSource as DependencyObject);
            var dg = (DataGrid)sender;
            
            
            if (row == null)
                return;

            // Check if the row is selected
            if (row.IsSelected)
            {
                // Save the current selection
                _originalSelection = dg.SelectedItems.Cast<object>().ToList();
            }
            else
            {
                _originalSelection = null;
            }

            _dragStartPoint = e.GetPosition(null);
        }

        /// <summary>
        /// A drag starts once the pointer has moved farther than the system minimum drag distance
        /// on either axis while the left button is held.
        /// </summary>
        private void DataGrid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var dg = (DataGrid)sender;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var currentMousePos = e.GetPosition(null);
                Vector diff = _dragStartPoint - currentMousePos;

                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {

                    var row = VisualUpwardSearch<DataGridRow>(e.OriginalSource as DependencyObject);
                    if (row == null) 
                        return;

                    IList dragged;
                    // When the pressed row was part of the saved selection, the snapshot items are
                    // added back to SelectedItems and the whole snapshot is dragged. Otherwise
                    // only that row's item is dragged.
                    if (row.IsSelected && _originalSelection != null)
                    {
                        dragged = _originalSelection;
                        foreach (var item in _originalSelection)
                            dg.SelectedItems.Add(item);
                    }
                    else
                    {
                        // An object[] is used so that TreeView_Drop's IList<object> cast accepts a
                        // single row as well.
                        dragged = new[] { row.Item };
                    }

                    // Package just the references
                    var data = new DataObject("MyGridItems", dragged);
                    // DoDragDrop runs a modal loop and returns only after the drop or
                    // cancellation.
                    DragDrop.DoDragDrop(dg, data, DragDropEffects.Move);
                }
            }
        }


        /// <summary>
        /// Reuses the same _dragStartPoint field as the grid, because only one press is in progress
        /// at a time.
        /// </summary>
        private void TreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _dragStartPoint = e.GetPosition(null);
        }

        private void TreeView_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Only start drag if the left button is pressed
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            // A press-and-drag on the tree's scrollbar scrolls the view instead of starting a
            // folder drag.
            if (IsMouseOverScrollbar(sender as TreeView,e))
            {
                return;
            }
            var currentMousePos = e.GetPosition(null);
            Vector diff = _dragStartPoint - currentMousePos;

            if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                
                    var tree = sender as TreeView;
                    if (tree.SelectedItem != null)
                    {
                        // The selected item itself becomes the drag data, and TreeView_Drop reads
                        // it back through the PackageFolderModel type format. DragOver and Drop
                        // also treat SelectedItem as the source folder.
                        var dragged = tree.SelectedItem;
                        DragDrop.DoDragDrop(tree, dragged, DragDropEffects.Move);
                    }
            }
        }
        /// <summary>
        /// Hit-tests the pointer position inside root and walks up from the hit visual. It returns
        /// true if any ancestor is a ScrollBar, and false when nothing is hit.
        /// </summary>
        private bool IsMouseOverScrollbar(FrameworkElement root, MouseEventArgs e)
        {
            var pos = e.GetPosition(root);
            var hit = VisualTreeHelper.HitTest(root, pos);
            if (hit == null) return false;

            for (DependencyObject d = hit.VisualHit; d != null; d = VisualTreeHelper.GetParent(d))
            {
                if (d is ScrollBar) return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the nearest ancestor of type T, or d itself if it is a T. It returns null when
        /// none is found or when d is null.
        /// </summary>
        private static T VisualUpwardSearch<T>(DependencyObject d) where T : DependencyObject
        {
            // Walk up the parent chain until we find a T or run out of parents
            while (d != null && !(d is T))
            {
                d = VisualTreeHelper.GetParent(d);
            }
            return d as T;
        }

        /// <summary>
        /// Lazy depth-first search of the visual tree. A child of type T is yielded only if it is a
        /// FrameworkElement and either targetName is null or its Name equals targetName. Every
        /// child's descendants are searched either way.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(
    DependencyObject parent,
    string targetName = null)
    where T : DependencyObject
        {
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (child is T typedChild)
                {
                    if (child is FrameworkElement element)
                    {
                        if (targetName == null || element.Name == targetName)
                        {
                            yield return typedChild;
                        }
                    }
                }

                // Recursively search children
                foreach (var childOfChild in FindVisualChildren<T>(child, targetName))
                {
                    yield return childOfChild;
                }
            }
        }

        /// <summary>
        /// Copies the first nonzero first-column ActualWidth found among FilesNameGrid elements in
        /// Files_DataGrid into this grid's left margin, but only while this grid's own first column
        /// still measures 0. For example, a width of 24 and an own width of 0 give a left margin of
        /// 24. If no measured grid exists yet, the margin is left unchanged.
        /// </summary>
        private void FilesNameGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var currentGrid = sender as Grid;
            var childsFileNameGrids = FindVisualChildren<Grid>(Files_DataGrid,"FilesNameGrid").ToList(); 
            var width = childsFileNameGrids.Select(c=>c.ColumnDefinitions[0].ActualWidth).Where(w=>w!=0).FirstOrDefault();
            if (width != 0)
            {
                if (currentGrid.ColumnDefinitions[0].ActualWidth == 0)
                {
                    currentGrid.Margin = new Thickness(width, 0, 0, 0);
                }
            }

        }

        private void ChildFilesNameGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var currentGrid = sender as Grid;
            var childsFileNameGrids = FindVisualChildren<Grid>(Files_DataGrid,"FilesNameGrid").ToList(); 
            var width = childsFileNameGrids.Select(c=>c.ColumnDefinitions[0].ActualWidth).Where(w=>w!=0).FirstOrDefault();
            if (width != 0)
            {
                if (currentGrid.ColumnDefinitions[0].ActualWidth == 0)
                {
                    // Adds this grid's second-column width to the offset. For example, a found
                    // width of 24 plus a second column of 16 gives a left margin of 40.
                    currentGrid.Margin = new Thickness(width+currentGrid.ColumnDefinitions[1].ActualWidth, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Space flips IsChecked on key release, which assumes IsChecked is not null. Marking the
        /// event handled stops it routing further.
        /// </summary>
        private void ToggleButton_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                var tb = sender as ToggleButton;
                tb.IsChecked = !tb.IsChecked.Value;
                e.Handled = true;
            }
        }


    }
}
