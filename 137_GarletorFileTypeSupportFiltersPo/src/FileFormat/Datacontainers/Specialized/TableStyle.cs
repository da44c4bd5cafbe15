/*
 * Stores table flags and the run's character style for table formatting. TableStyleProperties is a
 * standalone holder of the six flags, all false after construction. TableStyle keeps the same six
 * flags on a formatting style and uses its own lazily created dictionary as the context table for
 * "Styles", handing other table names to the base.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
    /// <summary>
    /// Holds the table's band, first and last row and column flags
    /// </summary>
    public class TableStyleProperties
    {
        public TableStyleProperties()
        {
            BandRow = false;
            BandCol = false;
            FirstRow = false;
            FirstCol = false;
            LastRow = false;
            LastCol = false;
        }
        public bool BandRow { get; set; }
        public bool BandCol { get; set; }
        public bool FirstRow { get; set; }
        public bool FirstCol { get; set; }
        public bool LastRow { get; set; }
        public bool LastCol { get; set; }
    }

    /// <summary>
    /// This is a combination of CharStyle, ParaStyle and TableStyle and is used to store properties of the table and the charstyle of the run
    /// </summary>
    internal class TableStyle : AbstractFormatingStyle
    {
        /// <summary>
        /// Created on the first SetContextTable("Styles") call and reused after that, so entries
        /// added earlier stay when the same table is selected again.
        /// </summary>
        private IDictionary<string, AbstractResource> stylesCollection;
        public AbstractCharStyle CharStyle { get; set; }

        public bool BandRow { get; set; }
        public bool BandCol { get; set; }
        public bool FirstRow { get; set; }
        public bool FirstCol { get; set; }
        public bool LastRow { get; set; }
        public bool LastCol { get; set; }

        public override void SetContextTable(string tblName)
        {
            if (tblName.Equals("Styles"))
            {
                if (stylesCollection == null)
                {
                    stylesCollection = new Dictionary<string, AbstractResource>();
                }
                ContextTable = stylesCollection;
                return;
            }
            base.SetContextTable(tblName);
        }

        public override void AddEntryToContextTable(string key, AbstractResource current)
        {
            // Entries are dropped silently until a context table is selected; once the Styles
            // dictionary is selected, a duplicate key makes Dictionary.Add throw
            // ArgumentException.
            if (ContextTable == null)
            {
                return;
            }
            ContextTable.Add(key, current);
        }

        public override void SetContext(string contextName, AbstractResource value)
        {
            // Only CharStyle is recognized; a value that is not an AbstractCharStyle sets it to
            // null, and other names are ignored without reaching the base.
            if (contextName.Equals("CharStyle"))
            {
                CharStyle = value as AbstractCharStyle;
                return;
            }
        }
    }
}
