using System;
using System.ComponentModel;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A numeric series data appearance, with two numerical columns of
	/// numeric data and time data bound.
	/// </summary>
	public class NumericTimeSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructors
        /// <summary>
        /// Public constructor.
        /// </summary>
		public NumericTimeSeriesDataAppearance() : this(null)
		{
		}
        /// <summary>
        /// Public constructor.
        /// </summary>
		public NumericTimeSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructors

		/// <summary>
		/// Starts as null; no DefaultValue is declared for this property.
		/// </summary>
		private string _ValueColumn;
        /// <summary>
        /// Gets or sets a value indicating the data source column
        /// for the value.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueColumn
		{
			get 
			{
				return _ValueColumn;
			}
			set
			{
				_ValueColumn = value;
			}
		}

		/// <summary>
		/// Starts as null; the editor attribute offers date-time columns for the time axis.
		/// </summary>
		private string _TimeValueColumn;
        /// <summary>
        /// Gets or sets a value indicating the data source column
        /// for the time value.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string TimeValueColumn
		{
			get 
			{
				return _TimeValueColumn;
			}
			set
			{
				_TimeValueColumn = value;
			}
		}
	}
}
