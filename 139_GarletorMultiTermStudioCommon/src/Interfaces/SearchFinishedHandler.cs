using System.Collections.Generic;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a search has been finished.
	/// </summary>
	public delegate void SearchFinishedHandler(List<ITermHit> hits, int pass);
}
