using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Client.TermAccess.Interfaces
{
	/// <summary>
	/// The interface defining the properties of a term recognised by the search system.
	/// </summary>
	public interface IFilteredHitTerm :
		ITerm,
		Core.Common.Interfaces.IFilterable
	{
		//returns whether the given filter matches the term's data fields
		bool EvaluateFilter(ITermbaseInfo termbase, IFilterDefinition filter);
	}
}
