namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables
{
    /// <summary>
    /// A table slicer is a special case, as it is like a table column header, 
    /// partially, but associated with a slicer cache. What we need to do is 
    /// process the table slicer XML, including the slicer cache, to fill out 
    /// the code a little bit more.
    /// </summary>
    internal class TableSlicer
    {
        /// <summary>
        /// The name of the "table column header", which is actually nothing to to with
        /// the table as such, but indicates the type of slicer usually -- e.g. "Column1"
        /// will indicate a slicer for a table column. If this is actually a slicer for a
        /// "specific slice" (e.g. this slicer is applied just to first table column or just
        /// to the second), then the slicer name takes on the table column header name --
        /// e.g. "Name", "Title", and so on.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The workbook-relative path to the slicer for this table, as per the definition
        /// in the table .xml file (e.g. "/xl/slicers/slicer1.xml").
        /// </summary>
        public string SlicerFileRelativePath { get; set; }

        /// <summary>
        ///The slicer caption. If this is a "regular" table slicer (e.g. slicing on a 
        ///table column) than it is usually the same as the name of the slicer. If it is a 
        ///specific set of slicer items (including the slicer cache definition in this 
        ///case), then it take sthe header column name, e.g. "Column1", or "Name", or
        ///"Title", and so on.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        ///The slicer cache definition associated with this table slicer. If the names of the slicer
        ///and the slicer cache definition match (because this is a slicer for table column, and
        ///the column name matches the slice column name), then this may be null as
        ///the assumption is that the slicer item names will be the same as the table slice
        ///field (i.e. no additional work is required). However, if this is a slicer for a specific
        ///list of slicer items (e.g. if slicer name is "Name" but the column name is "Column1"),
        ///then we need to fill out this property with the slicer cache definition, which will specify
        ///column name and specific slicer item values.
        /// </summary>
        public SlicerCacheDefinition CacheDefinition { get; set; }

    }
}
