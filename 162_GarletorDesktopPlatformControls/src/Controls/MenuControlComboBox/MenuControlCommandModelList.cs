using System.Collections.Generic;
using System.Windows.Media;

namespace Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox
{
    /// <summary>
    /// A group of drop-down command menu entries, with the title and icon the group's header shows.
    /// </summary>
    public class MenuControlCommandModelList : List<MenuControlCommandModel>
    {
        public MenuControlCommandModelList(string title, DrawingImage image)
        {
            Title = title;
            Image = image;
        }

        public string Title { get; }

        public DrawingImage Image { get; }
    }
}
