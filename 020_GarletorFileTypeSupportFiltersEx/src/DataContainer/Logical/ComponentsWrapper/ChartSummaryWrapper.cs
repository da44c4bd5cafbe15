/*
 * Holds a chart's text runs in five separately settable lists. ReturnChildWrapperList joins them
 * into one new list in a fixed order: title, X axis, Y axis, Z axis, then the list exposed as
 * AxisRunCollection.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    /// <summary>
    /// This class represent the chart summary 
    /// </summary>
    public class ChartSummaryWrapper : BaseComponentWrapper
    {
        /// <summary>
        /// Any of these lists may stay null. A null list is skipped when joining, not treated as an
        /// error.
        /// </summary>
        private ArrayList _titleRunCollection;
        private ArrayList _xAxisRunCollection;
        private ArrayList _yAxisRunCollection;
        private ArrayList _zAxisRunCollection;
        private ArrayList _aAxisRunCollection;

        /// <summary>
        /// A plain string rather than a run list, so it takes no part in building the child list.
        /// </summary>
        private string _previousRunCollection;

        public ArrayList TitleRunCollection
        {
            get { return _titleRunCollection; }
            set { _titleRunCollection = value; }
        }

        public ArrayList XAxisRunCollection
        {
            get { return _xAxisRunCollection; }
            set { _xAxisRunCollection = value; }
        }

        public ArrayList YAxisRunCollection
        {
            get { return _yAxisRunCollection; }
            set { _yAxisRunCollection = value; }
        }

        public ArrayList ZAxisRunCollection
        {
            get { return _zAxisRunCollection; }
            set { _zAxisRunCollection = value; }
        }

        public ArrayList AxisRunCollection
        {
            get { return _aAxisRunCollection; }
            set { _aAxisRunCollection = value; }
        }

        public string PreviousRunCollection
        {
            get { return _previousRunCollection; }
            set { _previousRunCollection = value; }
        }

        /// <summary>
        /// This method returns the arraylist wrapper for chart if its not null
        /// </summary>
        public override ArrayList ReturnChildWrapperList()
        {
            // The result is null only when all five lists are null. If any list is set, even an
            // empty one, a list comes back, possibly with zero items.
            if (_titleRunCollection == null && _xAxisRunCollection == null && _yAxisRunCollection == null && _zAxisRunCollection == null && _aAxisRunCollection == null)
            {
                return null;
            }
            // A new list is built on every call. AddRange copies the elements, so changing the
            // result leaves the stored lists untouched. For example, title runs [a] and Y-axis
            // runs [b, c] give [a, b, c].
            ArrayList list = new ArrayList();
            if (_titleRunCollection != null)
            {
                list.AddRange(_titleRunCollection);
            }
            if (_xAxisRunCollection != null)
            {
                list.AddRange(_xAxisRunCollection);
            }
            if (_yAxisRunCollection != null)
            {
                list.AddRange(_yAxisRunCollection);
            }
            if (_zAxisRunCollection != null)
            {
                list.AddRange(_zAxisRunCollection);
            }
            if (_aAxisRunCollection != null)
            {
                list.AddRange(_aAxisRunCollection);
            }
            return list;
        }
    }
}
