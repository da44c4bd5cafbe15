/*
 * Empty message type with no members; only its type carries meaning.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class HideSplashScreenEvent
	{
		public HideSplashScreenEvent()
	    {
	    }
	}
}
