/*
 * Non-generic IEnumerator over levels; CurrentLevel gives the current item typed as
 * IDefinitionLevel.
 */
using System.Collections;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition
{
	public interface IDefinitionLevelListIterator : IEnumerator
	{
		IDefinitionLevel CurrentLevel();
	}
}
