using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the input model has changed for the active termbase.
	/// </summary>
	public delegate void InputModelChangedHandler( IInputModelDefinition inputModel );
}
