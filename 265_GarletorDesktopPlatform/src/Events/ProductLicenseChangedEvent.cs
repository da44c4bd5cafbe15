/*
 * Empty message type; carries no payload beyond the type itself.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class ProductLicenseChangedEvent
	{
		public ProductLicenseChangedEvent()
		{
		}
	}
}
