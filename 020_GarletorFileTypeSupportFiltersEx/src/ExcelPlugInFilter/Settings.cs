using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.BilingualProcessor;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.Collections;
using Garletor.FileTypeSupport.Framework.NativeApi;



namespace Garletor.FileTypeSupport.Filters.Excel.ExcelPlugInFilter
{
    /// <summary>
    /// The Settings class holds the settings sections that affect the core Excel filter.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Stored without a copy, so changes made through the returned table are seen by every
        /// holder of this Settings.
        /// </summary>
        private Hashtable _fontMappingRules;

        /// <summary>
        /// All five sections are fixed here and only readable afterwards; font rules and content
        /// restriction stay unset until assigned later.
        /// </summary>
        public Settings(CommonSettings commonSettings, FontMappingSettings fontMappingSettings,
            SheetAndShapesSettings sheetAndShapeSettings, WorksheetSettings worksheetSettings,
            ColorSettings skipCellColor)
        {
            CommonSettings = commonSettings;
            FontMappingSettings = fontMappingSettings;
            SheetAndShapeSettings = sheetAndShapeSettings;
            WorksheetSettings = worksheetSettings;
            // The skip colour section arrives as skipCellColor but is exposed as
            // SkipColorSettings.
            SkipColorSettings = skipCellColor;
        }

        public CommonSettings CommonSettings
        {
            get;
            private set;
        }

        public FontMappingSettings FontMappingSettings
        {
            get;
            private set;

        }

        public SheetAndShapesSettings SheetAndShapeSettings
        {
            get;
            private set;
        }

        /// <summary>
        /// Responsible to handle the currently selected Worksheet settings
        /// </summary>
        public WorksheetSettings WorksheetSettings
        {
            get;
            private set;
        }

        /// <summary>
        /// Responsible to handle the currently selected Skip Color settings
        /// </summary>
        public ColorSettings SkipColorSettings
        {
            get;
            private set;
        }

        // Font mapping to the content
        public Hashtable FontMappingRules
        {
            get
            {
                return _fontMappingRules;
            }
            set
            {
                _fontMappingRules = value;
            }
        }

        // Filter should be aware of the translate settings
        public ContentRestriction ContentRestriction { get; set; }
    }
}
