namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Represents the various types of objects managed by Catalog.
	/// </summary>
	public enum tCatalogueObjectType
	{
		/// <summary>
		/// Values are implicit from zero, so reordering members changes their stored numbers.
		/// </summary>
		Definition,
		Layout,
		Filter,
		InputModel,
		Import,
		Export,
		Termbase,

	}
}
