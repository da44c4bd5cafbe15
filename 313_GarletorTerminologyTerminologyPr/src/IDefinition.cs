/*
 * Describes a termbase's structure through its descriptive fields and its languages.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	public interface IDefinition 
	{
		IEnumerable<IDescriptiveField> Fields { get; }
		IEnumerable<IDefinitionLanguage> Languages { get; }
	}
}
