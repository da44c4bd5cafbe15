using System;
using System.ComponentModel;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Style;
using Infragistics.UltraChart.Resources.Serialization;
using Infragistics.UltraChart.Core.Serialization;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Indicates the appearance and data mapping specific to a specific series of
	/// type <b>SeriesType.Bubble</b>
	/// </summary>
	public class XYZSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public XYZSeriesDataAppearance() : this( null ) {}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">The reference to the container chart component.</param>
		public XYZSeriesDataAppearance( Resources.IChartComponent chartComponent ) : base( chartComponent ) {}

		#endregion Constructors

		#region Properties

		#region ValueXColumn

		/// <summary>
		/// The column name is stored as given: null, empty or a name absent from the data source is
		/// accepted here without a check.
		/// </summary>
		string _ValueXColumn;

		/// <summary>
		/// Indicates the name of column to retrieve and chart as the X value.
		/// </summary>
		/// <remarks> ValueXColumn name is indicated in the chart's data source.</remarks>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v23.2.Design, Version=23.2.20232.81, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( System.Drawing.Design.UITypeEditor ) )]
		public string ValueXColumn
		{
			get
			{
				return this._ValueXColumn;
			}
			// Assigning does not notify listeners or redraw the chart; it only replaces the stored
			// name.
			set
			{
				this._ValueXColumn = value;
			}
		}

		#endregion ValueXColumn

		#region ValueYColumn

		/// <summary>
		/// The Y column is held on its own, so X, Y and Z may name the same column.
		/// </summary>
		string _ValueYColumn;

		/// <summary>
		/// Indicates the name of column to retrieve and chart the Y value.
		/// </summary>
        /// <remarks> ValueYColumn name is indicated in the chart's data source.</remarks>
        [Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v23.2.Design, Version=23.2.20232.81, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( System.Drawing.Design.UITypeEditor ) )]
		public string ValueYColumn
		{
			get
			{
				return this._ValueYColumn;
			}
			set
			{
				this._ValueYColumn = value;
			}
		}

		#endregion ValueYColumn

		#region ValueZColumn

		/// <summary>
		/// The editor for this property, like X and Y, is named by an assembly-qualified string, so
		/// it resolves only at design time. A mismatch in that string loses the column picker
		/// without a build error.
		/// </summary>
		string _ValueZColumn;

		/// <summary>
		/// Indicates the name of column to retrieve and chart as the Z value.
		/// </summary>
		/// <remarks> ValueZColumn name is indicated in the chart's data source.</remarks>
        [Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v23.2.Design, Version=23.2.20232.81, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( System.Drawing.Design.UITypeEditor ) )]
		public string ValueZColumn
		{
			get
			{
				return this._ValueZColumn;
			}
			// Like the X and Y setters, this keeps the last value and does not check for
			// duplicates.
			set
			{
				this._ValueZColumn = value;
			}
		}

		#endregion ValueZColumn

		#endregion Properties
	}
}
