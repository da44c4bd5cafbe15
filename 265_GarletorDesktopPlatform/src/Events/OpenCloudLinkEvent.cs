/*
 * Empty message type with no members; receivers react to its type.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class OpenCloudLinkEvent
	{
		public OpenCloudLinkEvent()
		{
		}
	}
}
