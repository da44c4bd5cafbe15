/*
 * Creates a termbase database asynchronously and returns a boolean outcome.
 */
using System.Threading.Tasks;

namespace Garletor.TranslationResourcesApi.TB
{
	public interface ITermbaseDatabaseCreator
	{
		Task<bool> CreateTermbaseDatabaseAsync();
	}
}
