using System.Collections.Generic;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the list of termbases has changed.
	/// </summary>
	public delegate void TermbaseListChangedHandler( List<TermbaseStatus> termbases );
}
