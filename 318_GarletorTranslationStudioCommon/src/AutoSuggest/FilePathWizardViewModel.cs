/*
 * Bindable state for the file path view: a label, the path and a browse command. The label and
 * path are stored through ViewModelBase's Get and Set helpers.
 */
using Garletor.Desktop.Platform.MVVM;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
  public class FilePathWizardViewModel : ViewModelBase
  {
    public ICommand BrowseCommand { get; set; }

    public string FilePathLabel
    {
      get { return Get(() => FilePathLabel); }
      set { Set(() => FilePathLabel, value); }
    }

    public string Path
    {
      get { return Get(() => Path); }
      set { Set(() => Path, value); }
    }
  }
}
