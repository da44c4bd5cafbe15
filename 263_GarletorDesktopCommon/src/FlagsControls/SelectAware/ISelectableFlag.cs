/*
 * Adds enabled, selected and sequence state to IFlag, with PropertyChanged notification for
 * bindings.
 */
using System.ComponentModel;

namespace Garletor.Desktop.Common.FlagsControls.SelectAware
{
    public interface ISelectableFlag : IFlag
    {
        bool IsEnabled { get; set; }
        bool IsSelected { get; set; }
        int Sequence { get; set; }
        event PropertyChangedEventHandler PropertyChanged;
    }
}
