/*
 * A view model with a string identifier and a settable close command.
 */
using System.Windows.Input;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IRalbeTiaViewModel
    {
        System.String Id { get; }
        ICommand CloseCommand { get; set; }
    }
}
