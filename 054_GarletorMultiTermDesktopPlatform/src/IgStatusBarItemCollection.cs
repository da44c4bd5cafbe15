/*
 * Adapts an UltraStatusBar's panel collection to the non-generic list interface that the command
 * bar layer expects. Each call is forwarded to the bar's Panels collection, which is captured once
 * in the constructor. Values are cast to UltraStatusPanel, so passing any other type throws
 * InvalidCastException.
 */
using System;
using System.Collections;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgStatusBarItemCollection : INativeCommandBarItemCollection
	{
		private UltraStatusBar _ultraStatusBar;
		private UltraStatusPanelsCollection _panels;
		
		public IgStatusBarItemCollection(UltraStatusBar ultraStatusBar)
		{
			_ultraStatusBar = ultraStatusBar;
			_panels = _ultraStatusBar.Panels;
		}

		#region IList Members

		public int Add(object value)
		{
			UltraStatusPanel panel = (UltraStatusPanel)value;
			_panels.Add(panel);
			// The new index is reported as Count - 1, which assumes the panel was appended at the
			// end. With three panels already present, the added one is reported at index 3.
			return _panels.Count - 1;
		}

		public void Clear()
		{
			_panels.Clear();
		}

		public bool Contains(object value)
		{
			UltraStatusPanel panel = (UltraStatusPanel)value;
			// Lookup is by the panel's Key rather than by reference, so a different panel object
			// with the same key also counts as contained.
			return _panels.IndexOf(panel.Key) != -1;
		}

		public int IndexOf(object value)
		{
			UltraStatusPanel panel = (UltraStatusPanel)value;
			return _panels.IndexOf(panel.Key);
		}

		public void Insert(int index, object value)
		{
			UltraStatusPanel panel = (UltraStatusPanel)value;
			_panels.Insert(index, panel);
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public void Remove(object value)
		{
			UltraStatusPanel panel = (UltraStatusPanel)value;
			_panels.Remove(panel);
		}

		public void RemoveAt(int index)
		{
			_panels.RemoveAt(index);
		}

		public object this[int index]
		{
			get
			{
				return _panels[index];
			}
			set
			{
				// Any assignment through the indexer throws InvalidOperationException; RemoveAt
				// and Insert still work for replacing a panel.
				throw new InvalidOperationException();
			}
		}

		#endregion

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			_panels.CopyTo(array, index);
		}

		public int Count
		{
			get { return _panels.Count; }
		}

		public bool IsSynchronized
		{
			get { return _panels.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return _panels.SyncRoot; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return _panels.GetEnumerator();
		}

		#endregion

		public object NativeCommandBar
		{
			get { return _ultraStatusBar; }
		}

		internal UltraStatusPanelsCollection Panels
		{
			get { return _panels; }
		}
	}
}
