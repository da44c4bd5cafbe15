namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	/// <summary>
	/// Receives notice when a sub-level is added to or removed from a level.
	/// </summary>
	public interface DefinitionLevelEventHandler
	{
		void onSubLevelAdded(DefinitionLevel definitionLevel);

		void onSubLevelRemoved(DefinitionLevel definitionLevel);
	}
}
