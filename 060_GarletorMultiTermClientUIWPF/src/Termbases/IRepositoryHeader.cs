/*
 * Header contract: label and button text, the owning repository container, and a routed
 * button-click event.
 */
using System.Windows;

namespace Garletor.MultiTerm.Client.UI.WPF.Termbases
{
    public interface IRepositoryHeader
    {
        RepositoryContainer ParentRepositoryContainer { get; set; }
        string LabelText { get; set; }
        string ButtonText { get; set; }
        event RoutedEventHandler ButtonClicked;
    }
}
