using System;
using System.Collections.Generic;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A collection of XYZDataPoints.
	/// </summary>
	public class XYZDataPointCollection : DataPointCollection
	{
		#region Constructors
		/// <summary>
		/// Public constructor.
		/// </summary>
		public XYZDataPointCollection() : this(null)
		{
		}
		/// <summary>
		/// Public constructor.
		/// </summary>
		public XYZDataPointCollection(IChartComponent component) : base(component)
		{
		}
		#endregion Constructors

		#region Indexer
		/// <summary>
		/// Gets or sets the data point at the specified index.
		/// </summary>
		/// <param name="index">Index to set/get the data point.</param>
		/// <value>The <see cref="XYZDataPoint"/>.</value>
		public XYZDataPoint this[int index]
		{
			get
			{
				// The "as" cast yields null for an item of another type rather than throwing.
				return this.List[index] as XYZDataPoint;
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
		public int Add(XYZDataPoint point)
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
			// Routes the base clone hook to the typed Clone so both clone paths agree.
			return this.Clone();
		}
		#endregion OnClone

		#region Clone
		/// <summary>
		/// Creates a deep copy of the data point collection.
		/// </summary>
		/// <returns>Deep copy of the collection.</returns>
		public XYZDataPointCollection Clone()
		{
			// The copy has no chart component until one is assigned.
			XYZDataPointCollection clone = new XYZDataPointCollection();
			for(int i = 0; i < this.Count; i++)
				clone.Add((this[i] as ICloneable).Clone() as XYZDataPoint);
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
			int index = this.Add(new XYZDataPoint());
			return this[index];
		}
		#endregion OnAddNew
	}
}
