/*
 * Builds a termbase database creator from either a create-termbase request or a termbase
 * definition.
 */
namespace Garletor.TranslationResourcesApi.TB
{
	public interface ITermbaseDatabaseCreatorFactory
	{
		ITermbaseDatabaseCreator CreateTermbaseDatabaseCreator(CreateTermbaseRequest request);

		ITermbaseDatabaseCreator CreateTermbaseDatabaseCreator(CreateTermbaseDefinition tbDefinition);
	}
}
