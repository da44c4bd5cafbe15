using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the search mode has been changed.
	/// </summary>
	public delegate void SearchModeChangedHandler( tSearchMode mode );
}
