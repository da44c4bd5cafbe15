/*
 * Lets spin buttons inside a date-time editor step its value: each button is named by its grid row
 * on load, and a click finds the enclosing editor, starts edit mode and runs the matching spin
 * command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Windows;
using Infragistics.Windows.Editors;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
  /// <summary>
  /// Interaction logic for PackageInfoView.xaml
  /// </summary>
  public partial class PackageInfoView
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PackageInfoView" /> class.
    /// </summary>
    public PackageInfoView() => InitializeComponent();

    private void Spin_Click(object sender, RoutedEventArgs e)
    {
      // Returns without action when the button has no XamDateTimeEditor ancestor.
      if (Utilities.GetAncestorFromType(sender as DependencyObject, typeof(XamDateTimeEditor), true) is not XamDateTimeEditor editor)
        return;
      if (editor.IsInEditMode)
        return;
      editor.StartEditMode();
      // Relies on the name set in Spin_Loaded; any name other than "UP" spins down.
      if ((sender as RepeatButton).Name == "UP")
        editor.ExecuteCommand(MaskedEditorCommands.SpinUp);
      else
        editor.ExecuteCommand(MaskedEditorCommands.SpinDown);
    }

    /// <summary>
    /// Row 0 becomes "UP"; every other row becomes "DOWN".
    /// </summary>
    private void Spin_Loaded(object sender, RoutedEventArgs e) => (sender as RepeatButton).Name = Grid.GetRow(sender as UIElement) == 0 ? "UP" : "DOWN";
  }
}
