// Stand-in for Infragistics' Infragistics.UltraChart.Resources.DataPointCollection: the base of the typed
// point collections. Points are kept in order; adding and removing tell the chart to redraw unless updates
// are held back with SetNoUpdate.
using System;
using System.Collections;
using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Resources
{
	public abstract class DataPointCollection : IProvideDataPoints, IProvideChartComponent, ICollection, ICloneable
	{
		private readonly ArrayList _list = new ArrayList();
		private bool _noUpdate;

		protected DataPointCollection(IChartComponent chartComponent)
		{
			ChartComponent = chartComponent;
		}

		public IChartComponent ChartComponent { get; set; }

		/// <summary>The points, in order.</summary>
		protected ArrayList List => _list;

		public int Count => _list.Count;

		object IProvideDataPoints.this[int index] => _list[index];

		public bool IsSynchronized => false;

		public object SyncRoot => this;

		public void CopyTo(Array array, int index) => _list.CopyTo(array, index);

		public IEnumerator GetEnumerator() => _list.GetEnumerator();

		/// <summary>Adds a point and returns its index.</summary>
		protected int AddPoint(object point)
		{
			var index = _list.Add(point);
			if (point is IProvideChartComponent owned && owned.ChartComponent == null)
				owned.ChartComponent = ChartComponent;
			OnChanged();
			return index;
		}

		public void Remove(object point)
		{
			_list.Remove(point);
			OnChanged();
		}

		/// <summary>Holds back (true) or lets through (false) the redraws changes to the points ask for.</summary>
		public void SetNoUpdate(bool noUpdate) => _noUpdate = noUpdate;

		/// <summary>Adds a new default point, as a designer's add button does.</summary>
		public object AddNew() => OnAddNew();

		protected abstract object OnAddNew();

		protected abstract DataPointCollection OnClone();

		object ICloneable.Clone() => OnClone();

		private void OnChanged()
		{
			if (!_noUpdate)
				ChartComponent?.Invalidate(CacheLevel.LayerLevelCache);
		}
	}
}
