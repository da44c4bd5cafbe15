/*
 * A named field value that can hold nested fields, so fields form a tree.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public interface IEntryField 
	{ 
		string Name { get; }  
		string Value { get; }  
		IList<IEntryField> Fields { get; }
	} 
} 
