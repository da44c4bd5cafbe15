/*
 * Reads a whole IDefinition and exposes an associated ISchemaReader.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.IO
{
	public interface IPersistanceReader
	{
		IDefinition read();

		ISchemaReader SchemaReader
		{
			get;
		}

	}
}
