/*
 * Abstract base for wizard pages built around one file path and a browse button, using the
 * auto-suggest wizard's shared data. Subclasses set the label and assign BrowseCommand.
 */
using System.Windows.Input;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    public abstract class FilePathViewModel : AbstractWizardPageViewModel<AutoSuggestWizardSharedData>
    {
        public ICommand BrowseCommand { get; set; }

        public string FilePathLabel
        {
            get
            {
                // Label and Path are held through the base class's Get and Set helpers rather than
                // backing fields.
                return Get(() => FilePathLabel);
            }
            set
            {
                Set(() => FilePathLabel, value);
            }
        }

        public string Path
        {
            get
            {
                return Get(() => Path);
            }
            set
            {
                Set(() => Path, value);
            }
        }
    }
}
