namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Default toolbar placement for a host toolbar: visibility, docked row and column, and docked
    /// side.
    /// </summary>
    public class ToolBarDefaults
    {
        /// <summary>
        /// Visible, with row and column -1 and the default docked position.
        /// </summary>
        public ToolBarDefaults()
            : this(true, -1, -1, ToolBarDockedPosition.Default)
        {
        }

        public ToolBarDefaults(bool visible)
            : this(visible, -1, -1, ToolBarDockedPosition.Default)
        {
        }

        public ToolBarDefaults(bool visible, int row, int column)
            : this(visible, row, column, ToolBarDockedPosition.Default)
        {
        }

        /// <summary>
        /// Only the row is given; the column stays -1 and the toolbar is visible.
        /// </summary>
        public ToolBarDefaults(int row)
            : this(true, row, -1, ToolBarDockedPosition.Default)
        {
        }

        public ToolBarDefaults(int row, int column)
            : this(true, row, column, ToolBarDockedPosition.Default)
        {
        }

        public ToolBarDefaults(bool visible, int row, int column, ToolBarDockedPosition position)
        {
            // The boolean maps onto the two explicit visibility values.
            Visible = visible ? ToolBarVisibility.Visible : ToolBarVisibility.Hidden;
            DockedRow = row;
            DockedColumn = column;
            DockedPosition = position;
        }

        public ToolBarVisibility Visible { get; set; }

        public int DockedRow { get; set; }

        public int DockedColumn { get; set; }

        public ToolBarDockedPosition DockedPosition { get; set; }
    }
}
