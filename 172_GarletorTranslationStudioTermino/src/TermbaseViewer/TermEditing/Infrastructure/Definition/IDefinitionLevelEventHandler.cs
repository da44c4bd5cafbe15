/*
 * Callbacks for a child level being added or removed. They are registered through
 * IDefinitionLevel.registerEventHandler.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition
{
	public interface IDefinitionLevelEventHandler
	{
		void onSubLevelAdded(IDefinitionLevel definitionLevel);

		void onSubLevelRemoved(IDefinitionLevel definitionLevel);
	}
}
