/*
 * Exposes the root ISchemaTag. The full schema tree is walked from it through each tag's Children.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Schema;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.IO
{
	public interface ISchemaReader
	{
		ISchemaTag Root
		{
			get;
		}

    }
}
