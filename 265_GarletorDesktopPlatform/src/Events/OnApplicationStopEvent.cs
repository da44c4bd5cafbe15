/*
 * Empty message type; an instance holds no data, only its type.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class OnApplicationStopEvent
	{
		public OnApplicationStopEvent()
		{
		}
	}
}
