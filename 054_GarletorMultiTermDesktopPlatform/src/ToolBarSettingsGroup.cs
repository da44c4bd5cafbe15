using System.Drawing;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// Persisted layout of one toolbar; each property reads a named setting and falls back to the
    /// defaults below when nothing is stored.
    /// </summary>
    public class ToolBarSettingsGroup : SettingsGroup
    {
        // settings
        private const string ToolBarVisible_Setting = "Visible";
        private const string ToolBarDockedRow_Setting = "DockedRow";
        private const string ToolBarDockedColumn_Setting = "DockedColumn";
        private const string ToolBarDockedPosition_Setting = "DockedPosition";
        private const string ToolBarFloatingLocation_Setting = "FloatingLocation";

        // init

        public ToolBarSettingsGroup()
        {
        }

        // properties

        public Setting<ToolBarVisibility> Visible
        {
            get { return GetSetting<ToolBarVisibility>(ToolBarVisible_Setting); }
        }

        public Setting<int> DockedRow
        {
            get { return GetSetting<int>(ToolBarDockedRow_Setting); }
        }

        public Setting<int> DockedColumn
        {
            get { return GetSetting<int>(ToolBarDockedColumn_Setting); }
        }

        public Setting<ToolBarDockedPosition> DockedPosition
        {
            get { return GetSetting<ToolBarDockedPosition>(ToolBarDockedPosition_Setting); }
        }

        public Setting<Point> FloatingLocation
        {
            get { return GetSetting<Point>(ToolBarFloatingLocation_Setting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            // Row and column default to -1 and position to Unknown so that a toolbar with no saved
            // layout can be told apart from one saved at row or column 0.
            if (settingId == ToolBarVisible_Setting)
            {
                return ToolBarVisibility.Default;
            }
            if (settingId == ToolBarDockedRow_Setting)
            {
                return -1;
            }
            if (settingId == ToolBarDockedColumn_Setting)
            {
                return -1;
            }
            if (settingId == ToolBarDockedPosition_Setting)
            {
                return ToolBarDockedPosition.None;
            }
            if (settingId == ToolBarFloatingLocation_Setting)
            {
                // An empty Point puts an unsaved floating toolbar at 0,0.
                return new Point();
            }
            // Identifiers not handled here are left to the base group's defaults.
            return base.GetDefaultValue(settingId);
        }
    }
}
