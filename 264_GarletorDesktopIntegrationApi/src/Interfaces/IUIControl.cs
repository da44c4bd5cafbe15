using System;

namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    /// <summary>
    /// A control a plug-in shows in a view or view part: a Windows Forms control or a WPF element
    /// that implements this interface.
    /// </summary>
    public interface IUIControl : IDisposable
    {
    }
}
