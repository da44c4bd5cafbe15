/*
 * Holds one column range, MinColumn to MaxColumn, as plain data; MacroSheet's SetContext creates
 * it for the "CColumnHidden" context, and nothing here checks that the minimum does not exceed the
 * maximum.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    /// <summary>
    /// This class is used to represent the ColumnIshidden physical object.
    /// </summary>
    public class ColumnIshidden : BaseFileSystem
    {
        #region Member variables

        private int _minColumn;
        private int _maxColumn;

        #endregion

        #region Properties

        public int MinColumn
        {
            get { return _minColumn; }
            set { _minColumn = value; }
        }

        public int MaxColumn
        {
            get { return _maxColumn; }
            set { _maxColumn = value; }
        }

        #endregion
    }
}
