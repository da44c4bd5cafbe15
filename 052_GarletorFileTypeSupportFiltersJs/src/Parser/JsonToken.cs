/*
 * Holds one value read from a JSON document with its path, its line and column in the source, and
 * structure information.
 */
using Garletor.FileTypeSupport.Filters.Json.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.Parser
{
    internal class JsonToken
    {
        public string Path { get; set; }

        public string Value { get; set; }

        public StructureInfoType DocumentStructureInformation { get; set; }

        public string SidSibling { get; set; }

        public int LineNumber { get; set; }

        public int LinePosition { get; set; }
    }
}
