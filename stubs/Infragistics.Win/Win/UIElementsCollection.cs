// Stand-in for Infragistics' Infragistics.Win.UIElementsCollection: the child elements of an element.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
	public class UIElementsCollection : IEnumerable
	{
		private readonly List<UIElement> _items = new List<UIElement>();

		public int Count => _items.Count;

		public UIElement this[int index] => _items[index];

		public void Add(UIElement element) => _items.Add(element);

		public void Insert(int index, UIElement element) => _items.Insert(index, element);

		public void Remove(UIElement element) => _items.Remove(element);

		public void Clear() => _items.Clear();

		public bool Contains(UIElement element) => _items.Contains(element);

		public IEnumerator GetEnumerator() => _items.GetEnumerator();
	}
}
