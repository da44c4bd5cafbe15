/*
 * Records a line-and-column position, built from two integers or from a YamlDotNet Mark, and
 * orders positions by line first, then by column.
 */
namespace Garletor.FileTypeSupport.Filters.Yaml.Common
{
    using YamlDotNet.Core;

    internal struct Location
    {
        public int Line;
        public int Column;

        public Location(int line, int col)
        {
            this.Line = line;
            this.Column = col;
        }

        public Location(Mark mark)
        {
            this.Line = mark.Line;
            this.Column = mark.Column;
        }

        /// <summary>
        /// Returns only -1, 0 or 1, never a difference; column breaks ties only on equal lines, so
        /// (2,50) sorts before (3,1).
        /// </summary>
        public int CompareTo(Location other)
        {
            if (this.Line < other.Line)
            {
                return -1;
            }
            else if (this.Line > other.Line)
            {
                return 1;
            }
            else if (this.Column < other.Column)
            {
                return -1;
            }
            else if (this.Column > other.Column)
            {
                return 1;
            }

            return 0;
        }
    }
}
