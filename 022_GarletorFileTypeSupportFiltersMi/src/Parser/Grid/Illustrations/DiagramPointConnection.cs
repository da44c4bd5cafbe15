/*
 * Immutable link of a given string type from a source diagram point to a destination point; the
 * fields are set only in the constructor, exposed read-only, and no argument is checked for null.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class DiagramPointConnection
    {
        private readonly string _type;
        private readonly DiagramPoint _source;
        private readonly DiagramPoint _destination;

        public string Type => _type;

        public DiagramPoint Source => _source;

        public DiagramPoint Destination => _destination;

        public DiagramPointConnection(string type, DiagramPoint source, DiagramPoint destination)
        {
            _type = type;
            _source = source;
            _destination = destination;
        }
    }
}
