/*
 * Routes one parsed cell to output by its data type. Shared-string ("s") and numeric ("n") cells
 * are turned into a CellContainer and are either emitted as paragraph-unit content or marked as
 * non-translatable. Inline-string cells replay their entities through a freshly configured
 * dispatcher. Each call first makes the cell current in CellContext; cells of other types, or with
 * a missing index, entities or value, produce no output. A non-translatable shared-string cell
 * also flags the persistent conversion properties, and when its run colors were skipped, its
 * string index is recorded in the shared-strings parser context.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    #region CellProcessor Class

    using System;

    using Cells;

    using Common;

    using Context;

    using Core.Infrastructure;
    using Core.Infrastructure.MarkupReader;

    using Excel.Common;

    using Framework.NativeApi;

    using InlineStrings;

    using SharedStrings;
    using SharedStrings.Containers;

    internal class CellProcessor
    {
        #region Constructors

        public CellProcessor(
            Func<IPersistentFileConversionProperties> persistentPropertiesFactory,
            CellContext cellContext,
            ExcelParserContext excelParserContext,
            SharedStringsParserContext sharedStringsParserContext,
            InlineStringsDispatcherConfiguration inlineStringsDispatcherConfiguration,
            CellParagraphUnitOutputService cellParagraphUnitOutputService,
            SharedStringContainerService sharedStringContainerService,
            NumericCellValueContainerBuilder numericCellValueContainerBuilder)
        {
            _persistentPropertiesFactory = persistentPropertiesFactory;
            _cellContext = cellContext;
            _excelParserContext = excelParserContext;
            _sharedStringsParserContext = sharedStringsParserContext;
            _inlineStringsDispatcherConfiguration = inlineStringsDispatcherConfiguration;
            _cellParagraphUnitOutputService = cellParagraphUnitOutputService;
            _sharedStringContainerService = sharedStringContainerService;
            _numericCellValueContainerBuilder = numericCellValueContainerBuilder;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The worksheet path is read before the switch because the shared-string and numeric
        /// branches both pass it on with emitted content. Other data types, such as "b", "e" or
        /// "str", fall through the switch and only update the current cell.
        /// </summary>
        public void ProcessCell(Cell cell)
        {
            string worksheetRelativePath = _excelParserContext.CurrentSheet.Reference.RelativePath;
            // Set before any branch, so even a cell that yields no output becomes the context's
            // current cell.
            _cellContext.SetCurrentCell(cell);

            switch (cell.DataType)
            {
                case "s":
                    OutputSharedString(cell, worksheetRelativePath);
                    return;

                case "inlineStr":
                    OutputInlineString(cell);
                    return;

                case "n":
                    OutputNumericValue(cell, worksheetRelativePath);
                    return;
            }
        }

        #endregion

        #region Private Methods

        private void OutputSharedString(Cell cell, string worksheetRelativePath)
        {
            // A shared-string cell with no index has nothing to look up, so it is skipped without
            // output or marking.
            if (!cell.SharedStringIndex.HasValue)
                return;

            int sharedStringIndex = cell.SharedStringIndex.Value;
            // The container is resolved from both the string index and the cell's format index.
            CellContainer cellContainer = _sharedStringContainerService.GetContainerForSharedString(sharedStringIndex, cell.FormatIndex);

            // Content is output only when the container is translatable and the cell's top-left
            // reference is not flagged in the parser context; failing either check sends the cell
            // to the else branch.
            if (IsTranslatableCell(cell, cellContainer))
                _cellParagraphUnitOutputService.OutputParagraphUnitContent(cell, cellContainer.Container, worksheetRelativePath);
            else
            {
                // A non-translatable cell is remembered by its top-left reference in the cell
                // context instead of being output.
                _cellContext.StoreColorMarkedCell(cell.TopLeftCellReference);

                // The string index itself is recorded only when run colors were skipped; other
                // non-translatable states leave the shared-strings context untouched.
                if (cellContainer.CellContentState == CellContentState.OverallRunColorsSkipped)
                    _sharedStringsParserContext.RecordNonTranslatableStringItem(sharedStringIndex);

                // Set for every non-translatable shared-string cell, including repeats of the same
                // string.
                RecordNonTranslatableSharedStringCellsFoundMetaKey();
            }
        }

        private bool IsTranslatableCell(Cell cell, CellContainer cellContainer)
        {
            return cellContainer.IsTranslatable() && !_excelParserContext.IsNonTranslatable(cell.TopLeftCellReference);
        }

        private void RecordNonTranslatableSharedStringCellsFoundMetaKey()
        {
            // The factory is invoked on each call, so every recording asks it for the properties
            // object afresh.
            Func<IPersistentFileConversionProperties> persistentProperties = _persistentPropertiesFactory;
            persistentProperties().RecordNonTranslatableSharedStringCellsFound();
        }

        private void OutputInlineString(Cell cell)
        {
            // Cells with no inline entity list are skipped.
            if (cell.InlineEntities == null)
                return;

            // A new dispatcher per cell keeps one cell's configured handlers separate from the
            // next; entities are then published in their stored order.
            var dispatcher = new Dispatcher();
            _inlineStringsDispatcherConfiguration.Configure(dispatcher);

            foreach (Entity entity in cell.InlineEntities)
            {
                dispatcher.Publish(entity);
            }
        }

        private void OutputNumericValue(Cell cell, string worksheetRelativePath)
        {
            // Numeric cells whose translatable value is null or empty are skipped before any
            // container is built.
            if (string.IsNullOrEmpty(cell.TranslatableNumericValue))
                return;

            CellContainer container = _numericCellValueContainerBuilder.BuildContainer(cell);

            // Unlike the shared-string path, a non-translatable numeric cell only gets the color
            // mark; no index or meta key is recorded.
            if (IsTranslatableCell(cell, container))
                _cellParagraphUnitOutputService.OutputParagraphUnitContent(cell, container.Container, worksheetRelativePath);
            else
                _cellContext.StoreColorMarkedCell(cell.TopLeftCellReference);
        }

        #endregion

        #region Private Fields

        private readonly CellContext _cellContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly SharedStringsParserContext _sharedStringsParserContext;
        private readonly InlineStringsDispatcherConfiguration _inlineStringsDispatcherConfiguration;
        private readonly CellParagraphUnitOutputService _cellParagraphUnitOutputService;
        private readonly SharedStringContainerService _sharedStringContainerService;
        private readonly NumericCellValueContainerBuilder _numericCellValueContainerBuilder;
        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;

        #endregion
    }

    #endregion
}
