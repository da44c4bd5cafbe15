using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables
{
    /// <summary>
    /// Bit flags, so values can be combined and tested with bitwise operations.
    /// </summary>
    [Flags]
    internal enum PivotCacheSourceTypes
    {
        InternalWorksheet = 1,

        /// <summary>
        /// The name the writer uses for a source in a worksheet of the workbook.
        /// </summary>
        Worksheet = InternalWorksheet,

        InternalTable = 2,

        InternalConsolidation = 4,

        /// <summary>
        /// Covers all three internal sources, value 7.
        /// </summary>
        Internal = InternalWorksheet | InternalTable | InternalConsolidation,

        ExternalData = 8,

        ExternalConsolidation = 16,

        /// <summary>
        /// Covers both external sources, value 24.
        /// </summary>
        External = ExternalData | ExternalConsolidation,
    }
}
