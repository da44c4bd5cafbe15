using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Encapsulates a command that is handled by the Project manager
    /// </summary>
    public interface IManagerFilesCommand : ICommand
    {
        /// <summary>
        /// Gets the command information 
        /// </summary>
        IManagerFilesCommandInfo Info { get; }

        /// <summary>
        /// Gets or sets the command icon
        /// </summary>
        DrawingImage Icon { get; set; }

        /// <summary>
        /// Gets whether the command is visible or not
        /// </summary>
        bool IsVisible { get; }
    }
}
