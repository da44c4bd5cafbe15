// Stand-in for the multi-select combo box library: the arguments of its selection change, the items a change added
// to the selection and those it removed; only the members that callers use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.MultiSelectComboBox.EventArgs
{
	public class SelectedItemsChangedEventArgs : System.EventArgs
	{
		public SelectedItemsChangedEventArgs(IEnumerable added, IEnumerable removed)
		{
			Added = (added ?? new object[0]).Cast<object>().ToList();
			Removed = (removed ?? new object[0]).Cast<object>().ToList();
		}

		/// <summary>
		/// The items the change added to the selection.
		/// </summary>
		public IList Added { get; }

		/// <summary>
		/// The items the change took out of the selection.
		/// </summary>
		public IList Removed { get; }
	}
}
