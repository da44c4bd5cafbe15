/*
 * A definition language with optional target-only and bidirectional flags; either flag may be
 * null.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{ 
	public interface IDefinitionLanguage : ILanguage 
	{ 
		bool? TargetOnly { get; } 

		bool? IsBidirectional { get; }
	}
}
