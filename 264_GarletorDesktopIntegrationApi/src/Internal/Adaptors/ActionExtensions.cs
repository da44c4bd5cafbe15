/*
 * Adapts an integration-API action to the platform command-bar action interface by wrapping it,
 * with the studio window, in an InternalActionAdaptor.
 */
using System.Reactive; 
using System.Windows.Forms; 
using Garletor.Desktop.IntegrationApi.Extensions.Internal; 
using Garletor.Desktop.Platform; 
using Garletor.Desktop.Platform.CommandBars; 
using Icon = System.Drawing.Icon;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{ 
    internal static class ActionExtensions
    {
        public static Platform.CommandBars.IAction ToInternal(this Extensions.Internal.IAction action, IStudioWindow studioWindow)
        {
            // Each call returns a new adaptor instance.
            return new InternalActionAdaptor(action, studioWindow);
        }
    } 
}
