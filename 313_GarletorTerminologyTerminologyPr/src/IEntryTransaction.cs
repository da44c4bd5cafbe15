/*
 * One transaction record on an entry or term: its type, a name and a date.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	public interface IEntryTransaction
	{
		TransactionType Type { get; }
		string Name { get; }
		DateTime Date { get; }
	} 
} 
