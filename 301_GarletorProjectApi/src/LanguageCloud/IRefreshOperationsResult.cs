/*
 * Declares a refresh result with a settable flag for whether the refresh was performed.
 */
namespace Garletor.ProjectApi.LanguageCloud
{
	public interface IRefreshOperationsResult
	{
		bool WasPerformed { get; set; }
	}
}
