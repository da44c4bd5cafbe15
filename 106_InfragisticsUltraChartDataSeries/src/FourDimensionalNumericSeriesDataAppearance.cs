using System;
using System.ComponentModel;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A numeric series data appearance, with four numerical columns of
	/// numeric data bound.
	/// </summary>
	public class FourDimensionalNumericSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructors
        /// <summary>
        /// Public constructor.
        /// </summary>
		public FourDimensionalNumericSeriesDataAppearance() : this(null)
		{
		}
        /// <summary>
        /// Public constructor.
        /// </summary>
		public FourDimensionalNumericSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructors

		/// <summary>
		/// Defaults to an empty string, matching DefaultValue(""), so an unset column is not
		/// written out by the designer.
		/// </summary>
		private string _ValueWColumn = "";

        /// <summary>
        /// Gets or sets a value indicating the data source column
        /// for the W component-value.
        /// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DefaultValue("")]
		public string ValueWColumn
		{
			get 
			{
				return _ValueWColumn;
			}
			set
			{
				_ValueWColumn = value;
			}
		}

        /// <summary>
        /// Returns a value indicating that this property should
        /// not serialize if it does not contain a meaningful value.
        /// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueWColumn()
		{
			// Only a non-null, non-empty name is serialized; null and "" both count as unset.
			return (this.ValueWColumn != null && this.ValueWColumn.Length > 0);
		}

		/// <summary>
		/// Resets this property to be unset.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetValueWColumn()
		{
			// Reset restores the same "" default that the designer compares against.
			this.ValueWColumn = "";
		}



		/// <summary>
		/// Same empty-string default and serialization rule as the W column.
		/// </summary>
		private string _ValueXColumn = "";

		/// <summary>
		/// Gets or sets a value indicating the data source column
		/// for the X axis-value.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DefaultValue("")]
		public string ValueXColumn
		{
			get 
			{
				return _ValueXColumn;
			}
			set
			{
				_ValueXColumn = value;
			}
		}

        /// <summary>
        /// Returns a value indicating that this property should
        /// not serialize if it does not contain a meaningful value.
        /// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueXColumn()
		{
			// Null or "" means unset, so nothing is persisted for the X column.
			return (this.ValueXColumn != null && this.ValueXColumn.Length > 0);
		}

		/// <summary>
		/// Resets this property to be unset.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetValueXColumn()
		{
			this.ValueXColumn = "";
		}



		/// <summary>
		/// Same empty-string default and serialization rule as the W column.
		/// </summary>
		private string _ValueYColumn = "";

		/// <summary>
		/// Gets or sets a value indicating the data source column
		/// for the Y component-value.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DefaultValue("")]
		public string ValueYColumn
		{
			get 
			{
				return _ValueYColumn;
			}
			set
			{
				_ValueYColumn = value;
			}
		}

        /// <summary>
        /// Returns a value indicating that this property should
        /// not serialize if it does not contain a meaningful value.
        /// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueYColumn()
		{
			// Null or "" means unset, so nothing is persisted for the Y column.
			return (this.ValueYColumn != null && this.ValueYColumn.Length > 0);
		}

		/// <summary>
		/// Resets this property to be unset.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetValueYColumn()
		{
			this.ValueYColumn = "";
		}



		/// <summary>
		/// Same empty-string default and serialization rule as the W column.
		/// </summary>
		private string _ValueZColumn = "";

		/// <summary>
		/// Gets or sets a value indicating the data source column
		/// for the Z axis-value.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DefaultValue("")]
		public string ValueZColumn
		{
			get 
			{
				return _ValueZColumn;
			}
			set
			{
				_ValueZColumn = value;
			}
		}

        /// <summary>
        /// Returns a value indicating that this property should
        /// not serialize if it does not contain a meaningful value.
        /// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueZColumn()
		{
			// Null or "" means unset, so nothing is persisted for the Z column.
			return (this.ValueZColumn != null && this.ValueZColumn.Length > 0);
		}

		/// <summary>
		/// Resets this property to be unset.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetValueZColumn()
		{
			this.ValueZColumn = "";
		}
	}
}
