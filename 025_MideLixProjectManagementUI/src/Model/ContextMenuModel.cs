/*
 * Describes one context menu entry: its label, command, image and an optional list of nested
 * entries in Models. All values are fixed at construction.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace MideLix.ProjectManagement.UI.Model
{
    public class ContextMenuModel
    {
        public ContextMenuModel(string commandName, ICommand command, DrawingImage image, List<ContextMenuModel> models)
        {
            CommandName = commandName;
            Command = command;
            Image = image;
            Models = models;
        }

        /// <summary>
        /// Entries built this way have null Models rather than an empty list.
        /// </summary>
        public ContextMenuModel(string commandName, ICommand command, DrawingImage image) : this(commandName, command, image, null)
        {
        }

        public string CommandName { get; }

        public ICommand Command { get; }

        public DrawingImage Image { get; }

        public List<ContextMenuModel> Models { get; }
    }
}
