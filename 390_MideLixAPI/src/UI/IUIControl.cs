using System.Windows.Forms;

namespace MideLix.API.UI
{
    /// <summary>
    /// The Windows Forms control that a plug-in's view or view part shows.
    /// </summary>
    public interface IUIControl
    {
        Control Control { get; }
    }
}
