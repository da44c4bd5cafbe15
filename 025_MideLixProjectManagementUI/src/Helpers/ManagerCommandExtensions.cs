/*
 * Turns a manager command into a menu entry that carries the command itself, along with its id,
 * name and icon.
 */
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// The menu entries the manager shows for its commands.
    /// </summary>
    public static class ManagerCommandExtensions
    {
        public static MenuControlCommandModel GetCommandModel(this IManagerCommand command)
        {
            return new MenuControlCommandModel
            {
                Id = command.Info.Id,
                Command = command,
                CommandName = command.Info.Name,
                Icon = command.Icon,
                IsFor = command.Info.TargetLocation
            };
        }

        /// <summary>
        /// File commands set no IsFor; only project commands carry a target location.
        /// </summary>
        public static MenuControlCommandModel GetCommandModel(this IManagerFileCommand command)
        {
            return new MenuControlCommandModel
            {
                Id = command.Info.Id,
                Command = command,
                CommandName = command.Info.Name,
                Icon = command.Icon
            };
        }
    }
}
