using System;
using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Base of the commands the project manager shows: it keeps the command's icon and raises CanExecuteChanged
    /// when a derived command says its state changed.
    /// </summary>
    public abstract class AbstractManagerCommand : ICommand
    {
        /// <summary>
        /// Raised when the command may have become executable or not executable.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets or sets the command icon.
        /// </summary>
        public DrawingImage Icon { get; set; }

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

        /// <summary>
        /// Tells the bound controls to ask CanExecute again.
        /// </summary>
        public void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
