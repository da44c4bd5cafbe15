using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the layout has changed for the active termbase.
	/// </summary>
	public delegate void LayoutChangedHandler( ILayoutDefinition layout );
}
