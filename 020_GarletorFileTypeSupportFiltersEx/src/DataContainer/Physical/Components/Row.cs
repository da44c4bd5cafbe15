namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;

    /// <summary>
    /// Class that holds row components
    /// </summary>
    public class Row : Component
    {
        /// <summary>
        /// Holds the Locationid of the current cell
        /// </summary>
        private string _locationId;

        /// <summary>
        /// Stores the current cell components styleindex
        /// </summary>
        private int _styleId;

        /// <summary>
        /// Holds the cell components
        /// </summary>
        private ArrayList _cellCollection;

        /// <summary>
        /// Holds is hidden value that is set when this row is hidden
        /// </summary>
        private bool _isHidden;

        /// <summary>
        /// Holds the colour as given; nothing in this class reads or checks it.
        /// </summary>
        private string _cellColor;
        public string CellColor
        {
            get { return _cellColor; }
            set { _cellColor = value; }
        }

        /// <summary>
        /// Sets or gets the Locationid of the current cell
        /// </summary>
        public string LocationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }

        /// <summary>
        /// Sets or gets the StyleId of the current cell
        /// </summary>
        public int StyleId
        {
            get { return _styleId; }
            set { _styleId = value; }
        }

        /// <summary>
        /// Sets or gets cell component held in this row components
        /// </summary>
        public ArrayList CellCollection
        {
            get { return _cellCollection; }
            set { _cellCollection = value; }
        }

        /// <summary>
        /// Stores the ishidden value for the current cell
        /// </summary>
        public bool IsHidden
        {
            get { return _isHidden; }
            set { _isHidden = value; }
        }

        /// <summary>
        /// Sets context connected with the current instance combining the context name passed
        /// and the instance of resource
        /// </summary>
        /// <param name="contextName">The context name is cell</param>
        /// <param name="value">Resource passed</param>
        public override void SetContext(string contextName, Resource value)
        {
            // Only the name "Cell" creates a new cell; the match is exact and case sensitive. Any
            // other name keeps the value that was passed in.
            if (contextName.Equals("Cell"))
            {
                value = new Cell();
            }
            
            _contextObj = value;
        }

        /// <summary>
        /// Gets or sets cell component held in this row components
        /// </summary>
        /// <param name="listName">context List Name</param>
        /// <param name="listValue">list Value</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            // The cell list is created lazily and then reused, so repeated calls with
            // "CellCollection" add to one list instead of replacing it.
            if (listName.Equals("CellCollection"))
            {
                if (_cellCollection == null)
                {
                    _cellCollection = new ArrayList();
                }

                // The caller's list is swapped for the row's own list, so items added through the
                // context go into this row.
                listValue = _cellCollection;
            }

            _contextList = listValue;
        }
    }
}
