/*
 * A table with its id, its tag, an optional local table format, footnotes, title paragraphs,
 * content sections and columns. Every list starts empty, and TableColumns is the only list that
 * can be replaced.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables
{
    internal class Table : IMessage
    {
        public Table()
        {
            Footnotes = new List<FNote>();
            Content = new List<TableContent>();
            TableTitleParagraphs = new List<Para>();
            TableColumns = new List<TableColumn>();
        }

        public string Id { get; set; }
        public string TableTag { get; set; }
        public TableFormat LocalTableFormat { get; set; }
        public List<FNote> Footnotes { get; }

        public List<Para> TableTitleParagraphs { get; }
        public List<TableContent> Content { get; }
        public List<TableColumn> TableColumns { get; set; }
    }
}
