using System;

namespace MideLix.API.UI.View
{
    /// <summary>
    /// A plug-in's view part, docked in one of the host's views.
    /// </summary>
    public interface IViewPart : IDisposable
    {
        void OnInit();

        IUIControl GetControl();
    }
}
