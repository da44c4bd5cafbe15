using System;
using System.Collections.Generic;
using System.Collections;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Typed collection of TreeMapDataPoint items that adds array copy, range add, a typed
	/// Contains, and sorting by SizeValue on top of DataPointCollection.
	/// </summary>
	public class TreeMapDataPointCollection : DataPointCollection
	{
		public virtual TreeMapDataPoint[] ToArray()
		{
			// The array is sized to Count before CopyTo, so an empty collection yields a
			// zero-length array rather than null.
			TreeMapDataPoint[] points = new TreeMapDataPoint[this.Count];
			this.CopyTo(points, 0);
			return points;
		}

		public virtual void AddRange(TreeMapDataPoint[] points)
		{
			// Each point goes through Add, so per-point handling in AddPoint runs for every item;
			// a null array throws before anything is added.
			foreach (TreeMapDataPoint point in points)
				this.Add(point);
		}

		public virtual bool Contains(TreeMapDataPoint point)
		{
			return this.List.Contains(point);
		}

		#region Constructors
        /// <summary>
        /// Public constructor.
        /// </summary>
		public TreeMapDataPointCollection() : this(null)
		{
		}
        /// <summary>
        /// Public constructor.
        /// </summary>
		public TreeMapDataPointCollection(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructors

		#region Indexer
		/// <summary>
		/// Gets or sets the data point at the specified index.
		/// </summary>
		/// <param name="index">Index to set/get the data point.</param>
		/// <value>The <see cref="TreeMapDataPoint"/>.</value>
		public TreeMapDataPoint this[int index]
		{
			get
			{
				// The "as" cast returns null when the slot holds an object that is not a
				// TreeMapDataPoint, instead of throwing.
				return this.List[index] as TreeMapDataPoint;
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
		public int Add(TreeMapDataPoint point)
		{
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
			// Routes the base clone hook to the typed Clone so both paths produce the same deep
			// copy.
			return this.Clone();
		}
		#endregion OnClone

		#region Clone
		/// <summary>
		/// Creates a deep copy of the data point collection.
		/// </summary>
		/// <returns>Deep copy of the collection.</returns>
		public TreeMapDataPointCollection Clone()
		{
			// The clone is created with no chart component, so it is not attached to any chart
			// until one is assigned.
			TreeMapDataPointCollection clone = new TreeMapDataPointCollection();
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
			// The point is read back by the index that Add returns, so the object returned is the
			// one stored in the list.
			int index = this.Add(new TreeMapDataPoint());
			return this[index];
		}
		#endregion OnAddNew

		#region Sort
		/// <summary>
		/// Sorts the data points in the collection.
		/// </summary>
		public virtual void Sort()
		{
			// Ascending order by SizeValue; points that compare equal keep no guaranteed relative
			// order.
			this.List.Sort(new ValueComparer());
		}
		#endregion Sort

		#region Reverse
		/// <summary>
		/// Reverses the order of the data points in the collection.
		/// </summary>
		public virtual void Reverse()
		{
			this.List.Reverse();
		}
		#endregion Reverse

		#region ValueComparer
		/// <summary>
		/// Used to compare two data points for sorting.
		/// </summary>
		internal class ValueComparer : IComparer
		{
			int IComparer.Compare(object a, object b)
			{
				TreeMapDataPoint x = a as TreeMapDataPoint;
				TreeMapDataPoint y = b as TreeMapDataPoint;
				// Reference equality catches the same instance, and also two nulls, as equal
				// without reading SizeValue.
				if (x == y)
				{
					return 0;
				}
				else if (x != null && y != null)
				{
					return x.SizeValue.CompareTo(y.SizeValue);
				}
				// A null or non-TreeMapDataPoint item is treated as equal to anything, so such
				// items do not make the sort throw.
				return 0;
			}
		}
		#endregion ValueComparer
	}
}
