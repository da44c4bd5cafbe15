using System.Collections;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	/// <summary>
	/// An enumerator whose current item is typed as a definition level.
	/// </summary>
	public interface DefinitionLevelListIterator : IEnumerator
	{
		DefinitionLevel CurrentLevel();
	}
}
