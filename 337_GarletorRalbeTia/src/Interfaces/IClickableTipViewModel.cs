/*
 * A tip view model that adds an open command and a new-tip flag.
 */
using System.Windows.Input;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IClickableTipViewModel : ITipViewModel
    {
        ICommand OpenTipCommand { get; set; }
        bool IsNew { get; }
    }
}
