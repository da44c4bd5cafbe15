/*
 * A termbase entry: an integer id with its fields, transactions and per-language sections.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public interface IEntry 
	{   
		int Id { get; } 
		IList<IEntryField> Fields { get; }
		IList<IEntryTransaction> Transactions { get; }  
		IList<IEntryLanguage> Languages { get; } 
	} 
}
