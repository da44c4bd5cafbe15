/*
 * Overlays real WinForms controls on UltraGrid cells. When the grid builds a cell's UI element,
 * InitializeCellControl subscribers are asked for a control. The resulting args are cached in the
 * cell's Tag, and the control is added to the grid's parent and placed over the cell. Scroll,
 * resize, expand/collapse and column-move events walk every row, including child bands, to move or
 * hide the controls. BeginUpdate/EndUpdate suppress that walk while nested and reposition once
 * when the count returns to zero. An optional second creation filter is chained after this one.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Garletor.TranslationStudio.Editor.Util
{
    public class UltraGridCellControlCreationFilter : IUIElementCreationFilter
    {
        public UltraGridCellControlCreationFilter(UltraGrid grid)
            : this(grid, null)
        {
        }

        public UltraGridCellControlCreationFilter(UltraGrid grid, IUIElementCreationFilter additionalCreationFilter)
        {
            _grid = grid;
            _additionalCreationFilter = additionalCreationFilter;
            _grid.AfterColRegionScroll += Grid_AfterColRegionScroll;
            _grid.AfterColRegionSize += Grid_AfterColRegionSize;

            _grid.AfterRowExpanded += Grid_AfterRowExpanded;
            _grid.AfterRowCollapsed += Grid_AfterRowCollapsed;

            _grid.AfterColPosChanged += Grid_AfterColPosChanged;
            _grid.AfterRowRegionSize += Grid_AfterRowRegionSize;
            _grid.AfterRowRegionScroll += Grid_AfterRowRegionScroll;
            _grid.AfterRowResize += Grid_AfterRowResize;
            _grid.InitializeRow += _grid_InitializeRow;
        }

        void _grid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        public event InitializeCellControlEventHandler InitializeCellControl;

        private readonly UltraGrid _grid;
        private readonly IUIElementCreationFilter _additionalCreationFilter;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; repositioning is skipped while it is above zero.
        /// </summary>
        private int _update = 0;

        public void BeginUpdate()
        {
            _update++;
        }

        public void EndUpdate()
        {
            // An EndUpdate without a matching BeginUpdate is ignored, so the count never goes
            // negative.
            if (_update > 0)
            {
                _update--;

                if (_update == 0)
                {
                    RepositionControls();
                }
            }
        }

        public bool IsUpdating => _update > 0;

        public void AfterCreateChildElements(UIElement parent)
        {
            if (parent is CellUIElement)
            {
                var cellElement = (CellUIElement)parent;
                var cell = cellElement.Cell;
                var e = GetCellControlEventArgs(cell);
                // A null result means this cell has no cached control yet. Once args with a
                // control are stored in Tag, later element rebuilds reuse them instead of raising
                // the event again.
                if (e == null)
                {
                    e = CreateCellControl(cell);
                    // If no subscriber supplied a control, nothing is cached, so the event is
                    // raised again the next time this cell's element is created.
                    if (e.CellControl != null)
                    {
                        cell.Tag = e;
                        // The control goes on the grid's parent, not the grid, which is why
                        // PositionControl offsets by the grid's location.
                        _grid.Parent.Controls.Add(e.CellControl);
                    }
                }
                if (e.CellControl != null)
                {
                    PositionControl(e, cellElement);
                }
            }
            // The chained filter runs after this filter's own handling for every element, not only
            // for cells.
            if (_additionalCreationFilter != null)
            {
                _additionalCreationFilter.AfterCreateChildElements(parent);
            }
        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            // Returning false lets the grid create its default child elements; true comes only
            // from the chained filter.
            return (_additionalCreationFilter != null && _additionalCreationFilter.BeforeCreateChildElements(parent));
        }

        private CellControlEventArgs CreateCellControl(UltraGridCell cell)
        {
            var e = new CellControlEventArgs();
            // With no subscribers, the args come back with a null control and default zero
            // padding.
            if (InitializeCellControl != null)
            {
                InitializeCellControl(cell, e);
                return e;
            }
            return e;
        }

        private CellControlEventArgs GetCellControlEventArgs(UltraGridCell cell)
        {
            return cell.Tag as CellControlEventArgs;
        }

        public void RepositionControls()
        {
            RepositionControls(_grid.Rows);
        }

        private void RepositionControls(RowsCollection rows)
        {
            if (IsUpdating) return;

            foreach (UltraGridRow row in rows)
            {
                foreach (UltraGridCell cell in row.Cells)
                {
                    var e = GetCellControlEventArgs(cell);
                    if (e == null || e.CellControl == null) continue;

                    // A failure for one cell is swallowed so the remaining cells and rows are
                    // still processed.
                    try
                    {
                        // GetUIElement returns null when the cell is not visible in the active
                        // scroll regions, and the control is then hidden.
                        var cellElement = (CellUIElement)cell.GetUIElement(
                            _grid.ActiveRowScrollRegion, _grid.ActiveColScrollRegion);
                        if (cellElement != null)
                        {
                            PositionControl(e, cellElement);
                        }
                        else
                        {
                            e.CellControl.Visible = false;
                        }
                    }
                    catch
                    {
                    }
                }
                // Child bands are walked recursively, so controls in nested rows are moved as
                // well.
                if (row.ChildBands != null)
                {
                    foreach (UltraGridChildBand childBand in row.ChildBands)
                    {
                        RepositionControls(childBand.Rows);
                    }
                }
            }
        }

        private void PositionControl(CellControlEventArgs e, CellUIElement cellElement)
        {
            // This converts grid-relative coordinates to the parent's coordinates. For example, a
            // cell at (10,20) sized 100x18 in a grid at (5,5), with padding 2,1,2,1, gives x=17,
            // y=27, width 96 and height 16.
            var x = cellElement.RectInsideBorders.Location.X + _grid.Location.X;
            var y = cellElement.RectInsideBorders.Location.Y + _grid.Location.Y;
            var width = cellElement.RectInsideBorders.Width;
            var height = cellElement.RectInsideBorders.Height;

            var newBounds = new Rectangle(
                x + e.CellControlPadding.Left,
                y + e.CellControlPadding.Top + 1,
                width - e.CellControlPadding.Left - e.CellControlPadding.Right,
                height - e.CellControlPadding.Top - e.CellControlPadding.Bottom);

            // Full bounds are compared, but only Location is assigned, so the control keeps the
            // size its subscriber gave it.
            if (!newBounds.Equals(e.CellControl.Bounds))
            {
                e.CellControl.Location = newBounds.Location;
            }
            e.CellControl.Visible = true;
            // Bringing the control to front keeps it above the grid, which shares the same parent.
            e.CellControl.BringToFront();
        }

        /// <summary>
        /// Every grid layout event below routes to the same full reposition pass.
        /// </summary>
        void Grid_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            RepositionControls();
        }

        void Grid_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
            RepositionControls();
        }

        void Grid_AfterColRegionSize(object sender, ColScrollRegionEventArgs e)
        {
            RepositionControls();
        }

        void Grid_AfterRowRegionSize(object sender, RowScrollRegionEventArgs e)
        {
            RepositionControls();
        }

        void Grid_AfterRowRegionScroll(object sender, RowScrollRegionEventArgs e)
        {
            RepositionControls();
        }

        void Grid_AfterRowResize(object sender, RowEventArgs e)
        {
            RepositionControls();
        }

        void Grid_AfterRowExpanded(object sender, RowEventArgs e)
        {
            RepositionControls();
        }

        void Grid_AfterRowCollapsed(object sender, RowEventArgs e)
        {
            RepositionControls();
        }

        /// <summary>
        /// Holds one cell's overlay control and its padding, and is stored in that cell's Tag.
        /// </summary>
        public class CellControlEventArgs : System.EventArgs
        {
            public CellControlEventArgs()
            {
            }

            public Control CellControl
            {
                get => _cellControl;
                set => _cellControl = value;
            }

            public Padding CellControlPadding
            {
                get => _cellControlPadding;
                set => _cellControlPadding = value;
            }

            private Control _cellControl;
            private Padding _cellControlPadding = new Padding(0);
        }

        /// <summary>
        /// Subscribers set CellControl, and optionally CellControlPadding, on the passed args for
        /// the given cell.
        /// </summary>
        public delegate void InitializeCellControlEventHandler(UltraGridCell cell, CellControlEventArgs e);
    }
}
