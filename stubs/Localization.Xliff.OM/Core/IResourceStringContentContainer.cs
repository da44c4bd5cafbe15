// Stand-in for Localization.Xliff.OM.Core.IResourceStringContentContainer (XLIFF 2.0 object model): an element whose
// content is text and inline elements.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public interface IResourceStringContentContainer
	{
		IList<ResourceStringContent> Text { get; }
	}
}
