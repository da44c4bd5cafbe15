using System;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// A control the platform shows in a view or view part: a Windows Forms control or a WPF element
    /// (see <see cref="Extensions.UIControlHelper"/>).
    /// </summary>
    public interface IInternalUIControl : IDisposable
    {
    }
}
