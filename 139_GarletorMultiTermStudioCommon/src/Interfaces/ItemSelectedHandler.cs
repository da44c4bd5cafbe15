using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that an object has been selected.
	/// </summary>
	public delegate void ItemSelectedHandler( tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items );
}
