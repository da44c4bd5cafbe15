namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Grid column that shows each segment's ID as its cell text.
    /// </summary>
    public class SegmentIdColumn: RowNumberColumn
    {
        #region Private members

        /// <summary>
        /// Null means size from the base column; an empty string hides the column by giving it zero
        /// width.
        /// </summary>
        private string _maxWidthRowId = null;

        #endregion

        #region Constructor

        public SegmentIdColumn()
        {
        }

        #endregion

        #region Public methods

        public string MaxWidthRowId
        {
            get
            {
                return _maxWidthRowId;
            }
            set
            {
                _maxWidthRowId = value;
            }
        }
    
        #endregion

        #region Protected methods

        /// <summary>
        /// Convert the pararaph unit ID into its string representation, where we want a space on either side.
        /// Use the width of the longest ID among a representative sample of IDs. 
        /// Unless _MaxWidthRowId is set, in which case this is our sample of IDs.
        /// </summary>
        /// <param name="g">
        /// The graphics object.
        /// </param>
        /// <returns>
        /// The width of the ID column.
        /// </returns>
        public override int GetOptimalWidth(System.Drawing.Graphics g)
        {
            // A minimized column keeps its fixed width, whatever the sample IDs are.
            if (IsMinimized) {
                return MinimizedWidth;
            }

            int width_there = 0;
            if (_maxWidthRowId == null) {
                width_there = base.GetOptimalWidth(g);
            }
            else {
                // The empty sample returns before the minimum-width floor below, so it alone can
                // give width 0.
                if (_maxWidthRowId == "") {
                    return 0;
                }
                else {
                    width_there = CalculateTextSize(g,_maxWidthRowId,GetFont()).Width + HorizontalPadding;
                }
            }

            // Floor is the wider of " a" and " b" plus padding, so short IDs still get a usable
            // width.
            int width_here = System.Math.Max(CalculateTextSize(g," a",GetFont()).Width, 
                                        CalculateTextSize(g," b",GetFont()).Width);
            width_there = System.Math.Max(width_there, width_here + HorizontalPadding);
            return width_there;
        }

        protected override string GetText(IRowInfo row)
        {
            if (row == null)
            {
                return null;
            }
            // Only segment rows have an ID; other rows and a null row show no text.
            if (!row.IsSegment)
            {
                return null;
            }
            return row.SegmentContainer.Segment.Properties.Id.Id;
        }

        #endregion
    }
}
