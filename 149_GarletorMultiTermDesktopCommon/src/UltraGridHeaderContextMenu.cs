/*
 * Shows a right-click popup over UltraGrid column headers with one item that opens a column
 * chooser for that grid. Attach hooks the grid's MouseUp once. The handler hit-tests the click and
 * shows the popup only over a column header. The popup and its own toolbars manager are built on
 * first use. Choosing the item opens a non-modal chooser dialog bound to the grid's first band.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Helper class for attaching a header context menu for an UltraGrid.
    /// </summary>
    public class UltraGridHeaderContextMenu
    {
        /// <summary>
        /// Set once by Attach; the handlers use it for hit testing, for screen coordinates, and as
        /// the chooser's source and owner.
        /// </summary>
        private UltraGrid _grid;
        private UltraToolbarsManager _toolBarsManager;
        private PopupMenuTool _lazyPopupMenuTool;

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraGridHeaderContextMenu"/> class.
        /// </summary>
        public UltraGridHeaderContextMenu()
        {
        }

        /// <summary>
        /// Attach this context menu to the grid.
        /// </summary>
        /// <param name="grid">The grid.</param>
        public void Attach(UltraGrid grid)
        {
            // One instance serves one grid; a second Attach throws instead of moving or doubling
            // the MouseUp handler.
            if (_grid != null)
                throw new System.InvalidOperationException("The context menu is already attached to a grid.");

            _grid = grid;
            _grid.MouseUp += new MouseEventHandler(_grid_MouseUp);
        }

        protected PopupMenuTool PopupMenuTool
        {
            get
            {
                // Built on first access, so a grid that is never right-clicked on a header creates
                // no toolbars manager or tools.
                if (_lazyPopupMenuTool == null)
                {
                    _toolBarsManager = new UltraToolbarsManager();
                    _toolBarsManager.Style = ToolbarStyle.WindowsXP;
                    _lazyPopupMenuTool = new PopupMenuTool("UltraGridHeaderContextMenu");
                    // Tools are registered with the manager first; the popup then refers to them
                    // by key.
                    _toolBarsManager.Tools.Add(_lazyPopupMenuTool);

                    // Create a "customize" item
                    ButtonTool customizeButtonTool = new ButtonTool("customize");
                    customizeButtonTool.SharedProps.Caption = Garletor.MultiTerm.Desktop.Common.StringResources.UltraGridHeaderContextMenu_CustomizeMenuItem;
                    customizeButtonTool.ToolClick += new ToolClickEventHandler(customizeButtonTool_ToolClick);
                    _toolBarsManager.Tools.Add(customizeButtonTool);

                    // Adds the tool by key, so this string must match the ButtonTool key
                    // registered above.
                    _lazyPopupMenuTool.Tools.AddTool("customize");
                }

                return _lazyPopupMenuTool;
            }
        }

        private void _grid_MouseUp(object sender, MouseEventArgs e)
        {
            // Reacts only to a single right-button click, not to double clicks or other buttons.
            if (e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                Infragistics.Win.UIElement eUI = _grid.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                // Null when nothing or no column header is under the pointer, so clicks on cells
                // or empty space show no menu.
                Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = eUI == null ? null : (Infragistics.Win.UltraWinGrid.ColumnHeader)eUI.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader));
                if (columnHeader != null)
                {
                    // The click point is client-relative, so it is converted to screen coordinates
                    // for the popup position.
                    this.PopupMenuTool.ShowPopup(_grid.PointToScreen(e.Location), _grid);
                }
            }
        }

        private void customizeButtonTool_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Create a new column chooser dialog
            ColumnChooserDialog ccd = new ColumnChooserDialog();
            // Owned by the grid's form so the dialog stays with that window.
            ccd.Owner = _grid.FindForm();
            UltraGridColumnChooser chooser = ccd.ColumnChooserControl;
            chooser.SourceGrid = _grid;
            // Uses the root band, so the grid needs at least one band when the item is clicked.
            chooser.CurrentBand = _grid.DisplayLayout.Bands[0];

            // set to simple style
            chooser.Style = ColumnChooserStyle.SimpleDragDrop;

            // set multiple band support to drag and drop
            chooser.MultipleBandSupport = MultipleBandSupport.DragDrop;
            // The dialog title is fixed text, unlike the menu caption, which comes from string
            // resources.
            ccd.Text = "Customize";
            // set size
            ccd.Size = new System.Drawing.Size(150, 300);
            // show the dialog
            ccd.Show();
        }
    }
}
