using System;
using System.Collections.Generic;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A collection of XYDataPoints.
	/// </summary>
	public class XYDataPointCollection : DataPointCollection
	{
		#region Constructors
		/// <summary>
		/// Public constructor.
		/// </summary>
		public XYDataPointCollection() : this(null)
		{
		}
		/// <summary>
		/// Public constructor.
		/// </summary>
		public XYDataPointCollection(IChartComponent component) : base(component)
		{
		}
		#endregion Constructors

		#region Indexer
		/// <summary>
		/// Gets or sets the data point at the specified index.
		/// </summary>
		/// <param name="index">Index to set/get the data point.</param>
		/// <value>The <see cref="XYDataPoint"/>.</value>
		public XYDataPoint this[int index]
		{
			get
			{
				// The "as" cast returns null for an item of another type instead of throwing.
				return this.List[index] as XYDataPoint;
			}
			set
			{
				this.List[index] = value;
			}
		}
		#endregion Indexer

		#region Add
		/// <summary>
		/// Adds a data point to the collection.
		/// </summary>
		/// <param name="point">Point to add.</param>
		/// <returns>Index of added point.</returns>
		public int Add(XYDataPoint point)
		{
			// Delegates to AddPoint so typed adds share the base collection's add handling.
			return this.AddPoint(point);
		}
		#endregion Add

		#region OnClone
		/// <summary>
		/// Creates a deep copy of the data point collection.
		/// </summary>
		/// <returns>Deep copy of the collection.</returns>
		protected override DataPointCollection OnClone()
		{
			// Routes the base clone hook to the typed Clone so both clone paths return the same
			// deep copy.
			return this.Clone();
		}
		#endregion OnClone

		#region Clone
		/// <summary>
		/// Creates a deep copy of the data point collection.
		/// </summary>
		/// <returns>Deep copy of the collection.</returns>
		public XYDataPointCollection Clone()
		{
			// The copy has no chart component until one is assigned; each point is cloned, so
			// edits to the copy leave the source untouched.
			XYDataPointCollection clone = new XYDataPointCollection();
			for(int i = 0; i < this.Count; i++)
				clone.Add(this[i].Clone());
			return clone;
		}
		#endregion Clone

		#region OnAddNew
		/// <summary>
		/// Adds a new data point to the collection.
		/// </summary>
		/// <returns>New data point.</returns>
		protected override object OnAddNew()
		{
			// Returns the stored instance by looking it up through the index that Add reports.
			int index = this.Add(new XYDataPoint());
			return this[index];
		}
		#endregion OnAddNew
	}
}
