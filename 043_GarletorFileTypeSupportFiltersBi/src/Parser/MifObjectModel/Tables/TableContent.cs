/*
 * One section of a table, of the kind given by Type, holding its rows in a list that starts empty.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables
{
    internal class TableContent : IMessage
    {
        public TableContent()
        {
            TableRows = new List<TableRow>();
        }

        public TableContentType Type { get; set; }

        public List<TableRow> TableRows { get; }
    }
}
