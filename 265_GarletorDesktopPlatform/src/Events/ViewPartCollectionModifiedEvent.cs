/*
 * Internal empty class; an instance carries no data beyond its type.
 */
namespace Garletor.Desktop.Platform.Events
{
    class ViewPartCollectionModifiedEvent
	{
	}
}
