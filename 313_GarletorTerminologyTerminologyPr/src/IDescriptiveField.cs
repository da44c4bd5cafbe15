/*
 * Describes one descriptive field: its label, type, level and pick-list values, with Mandatory and
 * Multiple flags.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public interface IDescriptiveField 
	{
		IList<string> PickListValues { get; }  
		bool Mandatory { get; }  
		string Label { get; }  
		bool Multiple { get; }
		FieldType Type { get; }
		FieldLevel Level { get; }
	} 
} 
