using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the search order has been changed.
	/// </summary>
	public delegate void SearchOrderChangedHandler(tSearchOrder order);
}
