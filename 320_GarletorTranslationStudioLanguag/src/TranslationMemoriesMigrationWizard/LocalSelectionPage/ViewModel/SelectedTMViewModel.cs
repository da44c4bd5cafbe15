/*
 * Display row for one chosen translation memory. It splits the full path into a file name and a
 * folder, and picks the unit count text and the icon type from the file extension.
 */
using Garletor.Desktop.Platform.MVVM;
using System.IO;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel
{
    public class SelectedTMViewModel : ViewModelBase
    {
        /// <summary>
        /// This is the value that list removal passes to the source provider.
        /// </summary>
        public string FullPath { get; set; }

        public SelectedTMViewModel(string fullPath, int tuCount)
        {
            FullPath = fullPath;
            Name = Path.GetFileName(fullPath);
            Location = Path.GetDirectoryName(fullPath);
            // TMX rows always show an unknown unit count and the TMX icon. The check is case
            // sensitive, so ".TMX" gets the Drarovex icon.
            if (Name.EndsWith(".tmx"))
            {
                TuCount = StringResources.UnknownTuCount;
                TmIconType = LocalTmType.Tmx;
            }
            else
            {
                // A negative count shows the unknown text. For example, -1 gives the unknown
                // label, while 0 shows "0".
                TuCount = tuCount >= 0 ? tuCount.ToString() : StringResources.UnknownTuCount;
                TmIconType = LocalTmType.Sdltm;
            }
        }

        public LocalTmType TmIconType { get; set; }

        public string Name
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Location
        {
            get => Get<string>();
            set => Set(value);
        }

        public string TuCount
        {
            get => Get<string>();
            set => Set(value);
        }
    }
}
