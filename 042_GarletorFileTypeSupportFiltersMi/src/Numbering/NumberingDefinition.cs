/*
 * Holds an id and a list of numbering levels filled from another list by reference, so levels are
 * shared rather than copied.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering
{
    internal class NumberingDefinition
    {
        public string Id { get; private set; }
        public List<NumberingLevel> Levels { get; private set; }

        public NumberingDefinition(string id)
        {
            Id = id;
            Levels = new List<NumberingLevel>();
        }

        /// <summary>
        /// Each call appends, so calling twice duplicates the levels.
        /// </summary>
        public void InheritLevelsFromAbstractNumbering(List<NumberingLevel> levels)
        {
            Levels.AddRange(levels);
        }
    }
}
