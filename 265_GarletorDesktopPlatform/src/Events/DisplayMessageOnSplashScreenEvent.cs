/*
 * Carries one text string, set in the constructor and read-only afterwards.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class DisplayMessageOnSplashScreenEvent
	{
	    public readonly string Text;

	    public DisplayMessageOnSplashScreenEvent(string text)
	    {
	        Text = text;
	    }
	}
}
