using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Extensions.Internal
{
    /// <summary>
    /// Tells which properties of a plug-in action changed.
    /// </summary>
    public class ActionPropertyChangedEventArgs : EventArgs
    {
        public ActionPropertyChangedEventArgs(ActionProperties properties)
        {
            Properties = properties;
        }

        public ActionProperties Properties { get; }
    }
}
