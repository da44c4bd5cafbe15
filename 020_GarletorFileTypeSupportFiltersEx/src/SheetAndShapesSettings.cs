using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Excel
{
    /// <summary>
    /// Class that holds excel specific settings that relate to text extraction order.
    /// </summary>
    public class SheetAndShapesSettings: FileTypeSettingsBase
    {

        #region settings constants

        /// <summary>
        /// Set shapes in chart shape order using this constant when adding settings to SDLXLIFF; this value
        /// determines the extraction order of shapes in chart shapes.
        /// </summary>
        public const string SettingShapesInChartShapeOrder = "ShapesInChartShapeOrder";

        /// <summary>
        /// Set shapes in chart sheet order using this constant when adding settings to SDLXLIFF; this value
        /// determines the extraction order of shapes in chart sheets.
        /// </summary>
        public const string SettingShapesInChartSheetOrder = "ShapesInChartSheetOrder";

        /// <summary>
        /// Set shapes in group order using this constant when adding settings to SDLXLIFF; this value determines
        /// the extraction order of shapes in shape groups.
        /// </summary>
        public const string SettingShapesInGroupOrder = "ShapesInGroupOrder";

        /// <summary>
        /// Set sheets in workbook order using this constant when adding settings to SDLXLIFF; this value
        /// determines the extraction order of sheets in workbooks.
        /// </summary>
        public const string SettingSheetsInWorkbookOrder = "SheetsInWorkbookOrder";

        /// <summary>
        /// Set cells and shapes on worksheet order using this constant when adding settings to SDLXLIFF; this
        /// value determines the extraction order of text cells and shapes on worksheets.
        /// </summary>
        public const string SettingCellsAndShapesOnWorksheetOrder = "CellsAndShapesOnWorksheetOrder";

        /// <summary>
        /// Set the default value for the shapes in chart shape order setting.
        /// </summary>
        private const ExtractionOrder DefaultShapesInChartShapeOrder = ExtractionOrder.TopLeftBottomRightByRow;

        /// <summary>
        /// Set the default value for the shapes in chart sheet extraction order setting.
        /// </summary>
        private const ExtractionOrder DefaultShapesInChartSheetOrder = ExtractionOrder.TopLeftBottomRightByRow;

        /// <summary>
        /// Set the default value for the shapes in group extraction order setting.
        /// </summary>
        private const ExtractionOrder DefaultShapesInGroupOrder = ExtractionOrder.TopLeftBottomRightByRow;

        /// <summary>
        /// Set the default value for the sheets in workbook order setting.
        /// </summary>
        private const ExtractionOrder DefaultSheetsInWorkbookOrder = ExtractionOrder.ByIndex;

        /// <summary>
        /// Set the default value for the cells and shapes in worksheet order setting.
        /// </summary>
        private const ExtractionOrder DefaultTextCellsAndShapesOnWorksheetOrder = ExtractionOrder.TopLeftBottomRightByRow;

        #endregion settings constants

        #region Private fields

        /// <summary>
        /// Define the shapes in chart shape order which will be assigned in ResetToDefaults.
        /// </summary>
        private ExtractionOrder _shapesInChartShapeOrder;

        /// <summary>
        /// Define the shapes in chart sheet order which will be assigned in ResetToDefaults.
        /// </summary>
        private ExtractionOrder _shapesInChartSheetOrder;

        /// <summary>
        /// Define the shapes in group order which will be assigned in ResetToDefaults.
        /// </summary>
        private ExtractionOrder _shapesInGroupOrder;

        /// <summary>
        /// Define the sheets in workbook order which will be assigned in ResetToDefaults.
        /// </summary>
        private ExtractionOrder _sheetsInWorkbookOrder;

        /// <summary>
        /// Define the cells and shapes in worksheet order which will be assigned in ResetToDefaults.
        /// </summary>
        private ExtractionOrder _textCellsAndShapesOnWorksheetOrder;

        #endregion Private fields

        /// <summary>
        /// Gets/sets the user's choice for the extraction order of shapes in chart shapes. By default this is
        /// top left to bottom right by row.
        /// </summary>
        public ExtractionOrder ShapesInChartShapeOrder
        {
            // The field is only written through the setter below, so every change, including
            // resets and loads, raises a change notification under the persisted key name.
            get { return _shapesInChartShapeOrder; }
            set
            {
                _shapesInChartShapeOrder = value;
                // The notification carries the settings key rather than the property name, so
                // listeners must match on the key constants; renaming a constant changes what they
                // receive.
                OnPropertyChanged(SettingShapesInChartShapeOrder);
            }
        }

        /// <summary>
        /// Gets/sets the user's choice for the extraction order of shapes in chart sheets. By default this is top left
        /// to bottom right by row.
        /// </summary>
        public ExtractionOrder ShapesInChartSheetOrder
        {
            get { return _shapesInChartSheetOrder; }
            set
            {
                _shapesInChartSheetOrder = value;
                OnPropertyChanged(SettingShapesInChartSheetOrder);
            }
        }

        /// <summary>
        /// Gets/sets the user's choice for the extraction order of shapes in shape groups. By default this is top left
        /// to bottom right by row.
        /// </summary>
        public ExtractionOrder ShapesInGroupOrder
        {
            get { return _shapesInGroupOrder; }
            set
            {
                _shapesInGroupOrder = value;
                OnPropertyChanged(SettingShapesInGroupOrder);
            }
        }

        /// <summary>
        /// Gets/sets the user's choice for the extraction order of sheets in workbooks. By default this is by sheet
        /// index.
        /// </summary>
        public ExtractionOrder SheetsInWorkbookOrder
        {
            get { return _sheetsInWorkbookOrder; }
            set
            {
                _sheetsInWorkbookOrder = value;
                OnPropertyChanged(SettingSheetsInWorkbookOrder);
            }
        }

        /// <summary>
        /// Gets/sets the user's choice for the extraction order of text cells and shapes on worksheets. By default this
        /// is top left to bottom right by row.
        /// </summary>
        public ExtractionOrder CellsAndShapesOnWorksheetOrder
        {
            get { return _textCellsAndShapesOnWorksheetOrder; }
            set
            {
                _textCellsAndShapesOnWorksheetOrder = value;
                OnPropertyChanged(SettingCellsAndShapesOnWorksheetOrder);
            }
        }

        /// <summary>
        /// Empty constructor to initialise a new instance of SheetAndShapesSettings.
        /// </summary>
        public SheetAndShapesSettings()
        {
            // Calling ResetToDefaults here routes the initial values through the setters, so a new
            // instance already raises one change notification per setting and never exposes the
            // enum's zero value.
            ResetToDefaults();
        }

        /// <summary>
        /// Assign values to all class properties that this class defines; it overrides FileTypeSettingsBase's version.
        /// </summary>
        public override void ResetToDefaults()
        {
            // Each assignment goes through its property setter, so resetting raises one change
            // notification per setting, five in all.
            ShapesInChartShapeOrder = DefaultShapesInChartShapeOrder;
            ShapesInChartSheetOrder = DefaultShapesInChartSheetOrder;
            ShapesInGroupOrder = DefaultShapesInGroupOrder;

            // Sheets default to index order while every shape and cell order defaults to top left
            // to bottom right by row; keep this in step with the default constants used when
            // loading and saving.
            SheetsInWorkbookOrder = DefaultSheetsInWorkbookOrder;            
            CellsAndShapesOnWorksheetOrder = DefaultTextCellsAndShapesOnWorksheetOrder;
        }

        /// <summary>
        /// Populate the class properties from the given settingsBundle/filterDefinitionId; it overrides
        /// FileTypeSettingsBase's version.
        /// </summary>
        /// <param name="settingsBundle">The ISettingsBundle containing the SDLXLIFF extraction settings.</param>
        /// <param name="filterDefinitionId">The filter definition that uniquely identifies the Excel filter.</param>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string filterDefinitionId)
        {
            // All five settings share the group named by filterDefinitionId, so the key constants
            // must stay distinct within that group.
            var group = settingsBundle.GetSettingsGroup(filterDefinitionId);
            // The default passed here is what the property takes when the group has no value under
            // the key, so a bundle saved with defaults reads back the same as a fresh reset.
            ShapesInChartShapeOrder = GetSettingFromSettingsGroup(group, SettingShapesInChartShapeOrder,
                DefaultShapesInChartShapeOrder);
            ShapesInChartSheetOrder = GetSettingFromSettingsGroup(group, SettingShapesInChartSheetOrder,
                DefaultShapesInChartSheetOrder);
            ShapesInGroupOrder = GetSettingFromSettingsGroup(group, SettingShapesInGroupOrder, DefaultShapesInGroupOrder);
            
            SheetsInWorkbookOrder = GetSettingFromSettingsGroup(group, SettingSheetsInWorkbookOrder,
                DefaultSheetsInWorkbookOrder);
            // Loading assigns every property through its setter, so each setting raises a change
            // notification even when the stored value equals the current one.
            CellsAndShapesOnWorksheetOrder = GetSettingFromSettingsGroup(group, SettingCellsAndShapesOnWorksheetOrder, 
                DefaultTextCellsAndShapesOnWorksheetOrder);
        }

        /// <summary>
        /// Save the class properties to the given settingsBundle/filterDefinitionId; it overrides
        /// FileTypeSettingsBase's version.
        /// </summary>
        /// <param name="settingsBundle">The ISettingsBundle containing the settings to populate.</param>
        /// <param name="filterDefinitionId">The filter definition that uniquely identifies the Excel filter.</param>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string filterDefinitionId)
        {
            // Saving uses the same group and keys as loading; changing a key here without changing
            // it in PopulateFromSettingsBundle would make saved values read back as defaults.
            var group = settingsBundle.GetSettingsGroup(filterDefinitionId);
            // The default is passed alongside the current value, and the same default must be used
            // on load so a saved default and a missing entry mean the same thing.
            UpdateSettingInSettingsGroup(group, SettingShapesInChartShapeOrder, ShapesInChartShapeOrder,
                DefaultShapesInChartShapeOrder);
            UpdateSettingInSettingsGroup(group, SettingShapesInChartSheetOrder, ShapesInChartSheetOrder,
                DefaultShapesInChartSheetOrder);
            UpdateSettingInSettingsGroup(group, SettingShapesInGroupOrder, ShapesInGroupOrder,
                DefaultShapesInGroupOrder);
            UpdateSettingInSettingsGroup(group, SettingSheetsInWorkbookOrder, SheetsInWorkbookOrder,
                DefaultSheetsInWorkbookOrder);
            // The default constant names keep the word Text while the key and property do not; the
            // three must still refer to the same setting.
            UpdateSettingInSettingsGroup(group, SettingCellsAndShapesOnWorksheetOrder,
                CellsAndShapesOnWorksheetOrder, DefaultTextCellsAndShapesOnWorksheetOrder);
        }
    }
}
