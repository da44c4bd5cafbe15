using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.model
{
	/// <summary>
	/// The schema tag of a term level.
	/// </summary>
	public interface TermSchemaTag : SchemaTag
	{
	}
}
