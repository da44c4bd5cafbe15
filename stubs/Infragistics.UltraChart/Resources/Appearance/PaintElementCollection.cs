// Stand-in for Infragistics' Infragistics.UltraChart.Resources.Appearance.PaintElementCollection: the palette of
// paint elements of a series or chart.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class PaintElementCollection : IEnumerable
	{
		private readonly List<PaintElement> _elements = new List<PaintElement>();

		public PaintElementCollection(IChartComponent component)
		{
			Component = component;
		}

		/// <summary>The chart the palette belongs to; it may be given later.</summary>
		public IChartComponent Component { get; set; }

		public int Count => _elements.Count;

		public PaintElement this[int index] => _elements[index];

		public int Add(PaintElement element)
		{
			_elements.Add(element);
			return _elements.Count - 1;
		}

		public void Clear() => _elements.Clear();

		public IEnumerator GetEnumerator() => _elements.GetEnumerator();
	}
}
