/*
 * Wraps a plugin's view-part controller in an internal view-part adaptor so the platform can host
 * it.
 */
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal static class ViewPartExtensions
    {
        public static AbstractViewPart ToInternal(this AbstractViewPartController controller)
        {
            return new InternalViewPartAdaptor(controller); 
        }
    }
}
