using System;
using System.ComponentModel;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A gantt series data appearance, with time entry data bound.
	/// </summary>
	public class GanttSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructors
        /// <summary>
        /// Public constructor.
        /// </summary>
		public GanttSeriesDataAppearance() : this(null)
		{
		}
        /// <summary>
        /// Public constructor.
        /// </summary>
		public GanttSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructors

		/// <summary>
		/// The column fields here have no initializer and no DefaultValue, so each starts as null,
		/// unlike the "" defaults of the four-value appearance.
		/// </summary>
		private string _StartTimeColumn;

        /// <summary>
        /// Gets or sets a value indicating the data source column
        /// for the start time of the time entry data.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string StartTimeColumn
		{
			get 
			{
				return _StartTimeColumn;
			}
			set
			{
				_StartTimeColumn = value;
			}
		}

		/// <summary>
		/// Starts as null; the editor attribute limits design-time choices to date-time columns.
		/// </summary>
		private string _EndTimeColumn;

        /// <summary>
        /// Gets or sets a value indicating the data source column
        /// for the end time of the time entry data.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string EndTimeColumn
		{
			get 
			{
				return _EndTimeColumn;
			}
			set
			{
				_EndTimeColumn = value;
			}
		}

		/// <summary>
		/// Starts as null; the editor attribute offers Int32 columns for the entry ID.
		/// </summary>
		private string _TimeEntryIDColumn;

        /// <summary>
        /// Gets or sets a value indicating the data source column
        /// for the ID of the time entry data.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string TimeEntryIDColumn
		{
			get 
			{
				return _TimeEntryIDColumn;
			}
			set
			{
				_TimeEntryIDColumn = value;
			}
		}

		/// <summary>
		/// Holds the column with the ID of the entry this one links to; starts as null.
		/// </summary>
		private string _LinkToIDColumn;

		/// <summary>
		/// Gets or sets a value indicating the data source column
		/// for the ID of the time entry data this entry is linked to.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string LinkToIDColumn
		{
			get 
			{
				return _LinkToIDColumn;
			}
			set
			{
				_LinkToIDColumn = value;
			}
		}

		/// <summary>
		/// Starts as null; the editor attribute offers numeric columns.
		/// </summary>
		private string _PercentCompleteColumn;

        /// <summary>
        /// Gets or sets a value indicating the data source column
        /// for the percentage complete value of the time entry data.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string PercentCompleteColumn
		{
			get 
			{
				return _PercentCompleteColumn;
			}
			set
			{
				_PercentCompleteColumn = value;
			}
		}

		/// <summary>
		/// Starts as null; the editor attribute offers string columns.
		/// </summary>
		private string _OwnerColumn;

		/// <summary>
		/// Gets or sets a value indicating the data source column
		/// for the owner for the time entry data.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesStringDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string OwnerColumn
		{
			get 
			{
				return _OwnerColumn;
			}
			set
			{
				_OwnerColumn = value;
			}
		}
	}
}
