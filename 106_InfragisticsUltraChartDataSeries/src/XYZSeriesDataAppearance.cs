using System;
using System.ComponentModel;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>
    /// This class encapsulates all of the data/model related information for a Series grouping.
    /// This also is directly linked to the user interface as a visual model.
    /// </summary>
    public class XYZSeriesDataAppearance : SeriesDataAppearance
    {
        #region Private Data Members
        /// <summary>
        /// Each column name stays null until assigned; nothing here checks that it names an
        /// existing or numeric column.
        /// </summary>
        private string _ValueXColumn;
        private string _ValueYColumn;
        /// <summary>
        /// The Z column is stored apart from X and Y, and nothing stops two of the three from
        /// naming the same column.
        /// </summary>
        private string _ValueZColumn;
        #endregion

        /// <summary>
        /// This constructor is used to setup all of the initial property values to default assignments.
        /// </summary>
        public XYZSeriesDataAppearance() : this(null) { }

        /// <summary>
        /// This constructor is used to setup all of the initial property values to default assignments.
        /// </summary>
        /// <param name="chartComponent">The reference to the containing chartComponent.</param>
        public XYZSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent) { }

        #region Public Properties
        /// <summary>
        /// The column used to provide values for the X axis.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueXColumn
        {
            // Returns the stored name unchanged, so callers must handle null or empty when no
            // column has been chosen.
            get
            {
                return this._ValueXColumn;
            }
            set
            {
                // Any string is accepted, including null, empty or duplicates, and no change
                // notification is raised, so anything that depends on this name has to read it
                // again.
                this._ValueXColumn = value;
            }
        }

        /// <summary>
        /// The column used to provide values for the Y axis.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueYColumn
        {
            get
            {
                return this._ValueYColumn;
            }
            set
            {
                // Same rule as the X column: the value is kept exactly as given, without
                // validation.
                this._ValueYColumn = value;
            }
        }

        /// <summary>
        /// The column used to provide values for the Z axis.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueZColumn
        {
            get
            {
                return this._ValueZColumn;
            }
            set
            {
                // Same rule as the X and Y columns: the value is stored without checks.
                this._ValueZColumn = value;
            }
        }
        #endregion
    }
}
