using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies an object has changed.
	/// </summary>
	public delegate void ObjectChangedHandler( tCatalogueObjectType type, TermbaseStatus termbase, string name );
}
