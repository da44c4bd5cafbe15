/*
 * Holds the names of the data-source columns that supply a series' X, Y and Z values, as three
 * string properties added to SeriesDataAppearance. Setters store values unchecked, so null or
 * unknown names are kept as given.
 */
using System;
using Infragistics.UltraChart.Data;
using System.ComponentModel;
using Infragistics.UltraChart.Resources;
using System.Drawing.Design;

namespace Infragistics.UltraChart.Data.Series
{
    public class XYZSeriesDataAppearance : SeriesDataAppearance
    {
        #region Declarations
        private string _ValueXColumn;
        private string _ValueYColumn;
        private string _ValueZColumn;
        #endregion

        #region Constructor
        /// <summary>
        /// The parameterless form passes null as the chart component to the base constructor, so an
        /// instance can be created without a chart.
        /// </summary>
        public XYZSeriesDataAppearance() : this(null) { }
        public XYZSeriesDataAppearance(IChartComponent chartComponent):base(chartComponent)
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// At design time each column property opens an editor listing numeric data columns; at
        /// runtime any string is accepted.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v22.2.Design, Version=22.2.20222.83, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ValueXColumn
        {
            get { return _ValueXColumn; }
            set { _ValueXColumn = value; }
        }
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v22.2.Design, Version=22.2.20222.83, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ValueYColumn
        {
            get { return _ValueYColumn; }
            set { _ValueYColumn = value; }
        }
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v22.2.Design, Version=22.2.20222.83, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ValueZColumn
        {
            get { return _ValueZColumn; }
            set { _ValueZColumn = value; }
        }
        #endregion

      
    }
}
