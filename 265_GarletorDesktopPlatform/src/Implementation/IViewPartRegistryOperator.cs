/*
 * Exposes view part metadata and returns the view parts for a given view id.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation
{
	public interface IViewPartRegistryOperator
	{
         IEnumerable<IViewPartMetadata> ViewPartMetadata { get; }
		 IEnumerable<IViewPart> GetViewPartsFor(string viewId);
	}
}
