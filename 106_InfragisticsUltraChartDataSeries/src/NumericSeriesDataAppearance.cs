using System;
using System.ComponentModel;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A numeric series data appearance, with a numerical column of
	/// numeric data bound.
	/// </summary>
	public class NumericSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructors
        /// <summary>
        /// Public constructor.
        /// </summary>
		public NumericSeriesDataAppearance() : this(null)
		{
		}
        /// <summary>
        /// Public constructor.
        /// </summary>
		public NumericSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructors

		/// <summary>
		/// Starts as null, matching DefaultValue(null), so an unset value column is not persisted.
		/// </summary>
		private string _ValueColumn;
        /// <summary>
        /// Gets or sets a value indicating the data source column.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.DefaultValue(null)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[System.ComponentModel.NotifyParentProperty(true)]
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
	}
}
