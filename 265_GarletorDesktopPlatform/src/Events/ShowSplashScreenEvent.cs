/*
 * Empty message type; an instance carries nothing but its type.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class ShowSplashScreenEvent
	{
		public ShowSplashScreenEvent()
		{
		}
	}
}
