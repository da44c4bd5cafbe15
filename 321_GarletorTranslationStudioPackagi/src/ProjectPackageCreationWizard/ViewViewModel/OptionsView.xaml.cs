namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
  /// <summary>
  /// Interaction logic for OptionsView.xaml
  /// </summary>
  public partial class OptionsView
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="OptionsView" /> class.
    /// </summary>
    public OptionsView() => InitializeComponent();
  }
}
