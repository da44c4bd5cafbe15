using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A collection of <see cref="ICommandBarItem"/> objects.
	/// </summary>
	public class CommandBarItemCollection : ReadOnlyCollection<ICommandBarItem>
	{
		#region Constructors

		internal CommandBarItemCollection(IList<ICommandBarItem> list)
			: base(list)
		{
		}

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the index of the item with the specified item id. If no such
        /// item exist in the collection, -1 is returned.
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int IndexOf(string itemId)
		{
			// Linear scan with ordinal string equality. The first matching item wins, and -1 is
			// returned when there is no match.
			var index = 0;
			foreach (var item in this)
			{
				if (item.Id == itemId)
					return index;
				index++;
			}
			return -1;
		}
	    #endregion
    }
}
