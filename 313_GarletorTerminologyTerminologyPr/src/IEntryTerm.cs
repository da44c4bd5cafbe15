/*
 * A single term's text, with a link back to its language section and its own transactions and
 * fields.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public interface IEntryTerm 
	{ 
		string Value { get; } 
		IEntryLanguage ParentLanguage { get; } 
		IList<IEntryTransaction> Transactions { get; } 
		IList<IEntryField> Fields { get; }
	} 
} 
