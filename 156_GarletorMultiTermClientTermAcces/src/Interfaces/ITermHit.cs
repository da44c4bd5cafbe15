using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Client.TermAccess.Interfaces
{
	/// <summary>
	/// A term a lookup found, with whether it passes its termbase's filter.
	/// </summary>
	public interface ITermHit : ITerm, IFilterable
	{
	}
}
