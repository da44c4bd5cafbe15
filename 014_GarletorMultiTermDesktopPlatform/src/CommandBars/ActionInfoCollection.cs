using System.Collections.ObjectModel;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A collection of <see cref="IActionInfo"/> objects.
	/// </summary>
	public class ActionInfoCollection : ReadOnlyCollection<IActionInfo>
	{
		private readonly KeyedActionInfoCollection _list;

		#region Constructors

		/// <summary>
		/// The keyed list is wrapped, not copied, so later changes to it show through this
		/// collection.
		/// </summary>
		internal ActionInfoCollection(KeyedActionInfoCollection list) : base(list)
		{
			_list = list;
		}

        #endregion

		#region Public Properties

		/// <summary>
		/// Gets an <see cref="IActionInfo"/> within this collection using
		/// the specified id. If no object exists in the collection with the
		/// specified id, null is returned.
		/// </summary>
		public IActionInfo this[string id]
		{
			get
			{
				// TryGetActionInfo gives null for a missing id, and that null is returned as is.
				_list.TryGetActionInfo(id, out var actionInfo);
				return actionInfo;
			}
		}

        #endregion
    }
}
