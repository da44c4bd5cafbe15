/*
 * Describes the catalogue service. It exposes events for type and item selection, object, lock and
 * index changes; the current type, termbase and selected objects; and methods to select items,
 * enable actions, and swap or set indices.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Unlike the termbase service's IndicesChanged, this handler also receives the termbase that
	/// the source and target indices belong to.
	/// </summary>
	public delegate void CatalogueIndicesChangedHandler(TermbaseStatus termbase, IIndex source, IIndex target);

	public delegate void CatalogueLockChangedHandler();

	public interface ICatalogueService : IService
	{
		event TypeSelectedHandler TypeSelected;

		event TypeSelectedFinishedHandler TypeSelectedFinished;

		event ItemSelectedHandler ItemSelected;

		event ObjectChangedHandler ObjectChanged;

		event CatalogueIndicesChangedHandler IndicesChanged;

		event CatalogueLockChangedHandler LockChanged;

		tCatalogueObjectType CurrentType { get; }

		TermbaseStatus CurrentTermbase { get; }

		List<ICatalogObject> CurrentObjects { get; }

		/// <summary>
		/// Unlocked is the only settable property here; the current type, termbase and objects are
		/// read-only.
		/// </summary>
		bool Unlocked { get; set; }

		void SelectType(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase);

		void SelectItems(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items);

		void SetActionEnabled(string id, bool enabled);

		bool GetActionEnabled(string id);

		void NotifyObjectChange();

		void SwapLanguage();

		void SetIndices(IIndex source, IIndex target);
	}
}
