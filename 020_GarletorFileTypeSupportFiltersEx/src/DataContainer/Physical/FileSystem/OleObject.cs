/*
 * Pairs a shape identifier with an OLE object identifier as plain strings; the class adds no
 * parsing or visitor behaviour of its own.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    /// <summary>
    /// This class is used to represent the OleObject physical object.
    /// </summary>
    public class OleObject : BaseFileSystem
    {
        #region Member variables

        private string _shapeId;

        private string _oleObjectId;

        #endregion

        #region Properties

        public string ShapeId
        {
            get { return _shapeId; }
            set { _shapeId = value; }
        }

        public string OleObjectId
        {
            get { return _oleObjectId; }
            set { _oleObjectId = value; }
        }

        #endregion
    }
}
