using System.Windows.Controls;

namespace Garletor.MultiTerm.Client.UI.WPF.Controls
{
    /// <summary>
    /// The list of a repository's termbases, each shown with the box the user ticks to use it.
    /// </summary>
    public class CheckedListBox : ListBox
    {
    }
}
