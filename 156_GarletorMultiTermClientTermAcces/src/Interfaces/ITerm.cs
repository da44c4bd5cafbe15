using System;

namespace Garletor.MultiTerm.Client.TermAccess.Interfaces
{
	/// <summary>
	/// An ITerm that may also have an index containing more information about the term.
	/// </summary>
	public interface ITerm
	{
		string Termbase { get; }
		string Index { get; }
		string Id { get; }
		string Text { get; }
		/// <summary>
		/// Relevance of the hit as reported by the search engine.
		/// </summary>
		int Score { get; }
	}
}
