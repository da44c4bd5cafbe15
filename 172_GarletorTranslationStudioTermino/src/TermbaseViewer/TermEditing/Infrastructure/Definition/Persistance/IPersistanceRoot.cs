/*
 * Gives access to the top IPersistanceTag of a persisted tree; each tag links back through its
 * PersistanceRoot.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance
{
	public interface IPersistanceRoot
	{
		IPersistanceTag Root
		{
			get;
		}
	}
}
