/*
 * Carries no data; the tips view model reloads its tips when this is published.
 */
namespace Garletor.RalbeTia.Events
{
	public class RefreshTipsOnViewPartEvent
	{
	}
}
