/*
 * View model contract for the default project locations window. It has three location strings,
 * each with a command, plus OK, reset and help commands, a help ID and a CanFinish flag.
 */
using System.Windows;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.DefaultProjectLocations
{
    public interface IProjectLocationsWindowModel
    {
        bool CanFinish { get; set; }

        ICommand CloudLocationCommand { get; }

        string CloudProjectLocation { get; set; }

        ICommand GroupShareLocationCommand { get; }

        string GroupShareProjectLocation { get; set; }

        ICommand HelpCommand { get; }

        string HelpId { get; }

        ICommand LocalLocationCommand { get; }

        string LocalProjectLocation { get; set; }

        ICommand OkCommand { get; }

        ICommand ResetCommand { get; }

        void OkButtonClicked();

        /// <summary>
        /// Takes the WPF Window the model is attached to.
        /// </summary>
        void SetWindow(Window projectLocationsWindow);
    }
}
