using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox
{
    /// <summary>
    /// One entry of a drop-down command menu: the command it runs, the name and icon it shows, and where in the
    /// studio it is offered.
    /// </summary>
    public class MenuControlCommandModel
    {
        public string Id { get; set; }

        public ICommand Command { get; set; }

        public string CommandName { get; set; }

        public DrawingImage Icon { get; set; }

        public IsFor IsFor { get; set; }
    }
}
