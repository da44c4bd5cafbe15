using System.IO;
using Infragistics.Win.UltraWinGrid;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Helper class that saves and loads the UltraGrid's layout from the settings.
    /// </summary>
    public class UltraGridConfiguration
    {
        private UltraGrid _grid;
        private ISettingsGroup _settings;

        /// <summary>
        /// Constructs a new instance of UltraGridConfiguration. 
        /// </summary>
        public UltraGridConfiguration()
        {
        }

        /// <summary>
        /// Initialize and prepare the grid
        /// </summary>
        /// <param name="grid"></param>
        public void InitializeGrid(UltraGrid grid)
        {
            // InitializeGrid must be called before LoadState or SaveState, which rely on _grid and
            // _settings. Each call attaches a new header menu.
            _grid = grid;

            UltraGridHeaderContextMenu headerContextMenu = new UltraGridHeaderContextMenu();
            headerContextMenu.Attach(grid);

            //Get the Settings Group
            _settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("UltraGridConfiguration");
        }

        /// <summary>
        /// Load the layout settings
        /// </summary>
        /// <param name="gridId"></param>
        /// <returns></returns>
        public bool LoadState(string gridId)
        {
            byte[] displayLayoutData;
            // The key is gridId plus "_DisplayLayout"; for example "Terms" becomes
            // "Terms_DisplayLayout". When nothing is stored, this returns false and the grid keeps
            // its current layout.
            if (_settings.GetSetting(GetDisplayLayoutSettingKey(gridId), out displayLayoutData))
            {
                using (var stream = new MemoryStream(displayLayoutData))
                {
                    _grid.DisplayLayout.Load(stream);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Save the layout settings
        /// </summary>
        /// <param name="gridId"></param>
        public void SaveState(string gridId)
        {
            using (var stream = new MemoryStream())
            {
                _grid.DisplayLayout.Save(stream, PropertyCategories.All);
                // GetBuffer returns the whole internal buffer, which can be longer than the data
                // written, so only stream.Length bytes are copied.
                byte[] displayLayoutData = new byte[stream.Length];
                System.Array.Copy(stream.GetBuffer(), displayLayoutData, displayLayoutData.Length);
                // Setting Value writes the layout into the "UltraGridConfiguration" settings
                // group.
                _settings.GetSetting<byte[]>(GetDisplayLayoutSettingKey(gridId)).Value = displayLayoutData;
            }
        }

        /// <summary>
        /// Gets the settings key of the layout for the given grid
        /// </summary>
        /// <param name="gridId"></param>
        /// <returns></returns>
        private string GetDisplayLayoutSettingKey(string gridId)
        {
            return gridId + "_DisplayLayout";
        }
    }
}
