/*
 * Gathers numbering levels under an id in the order they are added, so the most recently added
 * level stays reachable through CurrentLevel.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering
{
    internal class AbstractNumber
    {
        public string Id { get; private set; }
        public List<NumberingLevel> Levels { get; private set; }

        /// <summary>
        /// Returns null while the list is empty; otherwise returns the last added level.
        /// </summary>
        public NumberingLevel CurrentLevel
        {
            get { return Levels.LastOrDefault(); }
        }

        public AbstractNumber(string id)
        {
            Id = id;
            Levels = new List<NumberingLevel>();
        }

        public void Add(NumberingLevel level)
        {
            Levels.Add(level);
        }
    }
}
