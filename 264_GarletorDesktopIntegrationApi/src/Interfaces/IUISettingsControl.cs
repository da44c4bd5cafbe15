using System;

namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    /// <summary>
    /// Implement this interface in your settings control, contains the methods neccesary to integrate in Studio Settings page  
    /// </summary>
    public interface IUISettingsControl :IUIControl, IDisposable
    {
        /// <summary>
        /// Implements both the IUIControl and IDisposable interfaces.
        ///  Allows the client to perform an on demand validation of the views content.
        ///  If the return value is false, the focus is forced back to the view.
        ///  This allows manual control/forcing of calls to the Validating event handler.
        /// </summary>
        bool ValidateChildren();
    }
}
