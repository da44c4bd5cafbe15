using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a catalogue object type has been selected.
	/// </summary>
	public delegate void TypeSelectedHandler( tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase );
}
