/*
 * Keeps a diagram's SmartArt data entries in one list built during parsing. SetContext gives a new
 * data component for "SmartArtData". SetContextList binds the inherited context list to that list,
 * creating it on first request, so later requests add to the same list.
 */
using System;
using System.Collections;
using OpfResource=Garletor.FileTypeSupport.Filters.Excel.Factory.Resource;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    /// <summary>
    /// This class is used to represent the DiagramData physical object.
    /// </summary>
    public class DiagramData : BaseFileSystem
    {
        private ArrayList _smartArtData;

        public ArrayList SmartArtData
        {
            get { return _smartArtData; }
            set { _smartArtData = value; }
        }

        #region IResourceCreator Members

        public override void SetContext(string contextName, OpfResource value)
        {
            if (contextName.Equals("SmartArtData"))
            {
                // Qualified with Components because the SmartArtData property has the same name;
                // other names keep the caller's value.
                value = new Components.SmartArtData();
            }

            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            if (listName.Equals("SMARTART_DATA_COLLECTION"))
            {
                if (_smartArtData == null)
                {
                    _smartArtData = new ArrayList();
                }
                listValue = _smartArtData;
            }
            // Any other list name passes the caller's list through unchanged.
            _contextList = listValue;
        }

        #endregion
    }
}
