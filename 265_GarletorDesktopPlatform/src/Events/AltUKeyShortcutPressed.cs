/*
 * Empty message type; an instance carries no data, only its type.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class AltUKeyShortcutPressed
	{
		public AltUKeyShortcutPressed()
	    {
	    }
	}
}
