/*
 * Collects abstract numberings and numbering definitions while numbering markup is parsed, and
 * exposes the most recently added of each as the current one. Callers set NumIdProperty and
 * IndentationLevelProperty, then FindLevelInfo resolves that pair to a level of the first
 * definition with that id. The level's LvlTextTagPosition is the key that marks a number and level
 * pair as handled, so callers can check and record it to process each pair once.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class NumberingParserContext
    {
        /// <summary>
        /// Tag positions of levels already handled; Contains scans the list, and
        /// StoreCurrentNumberAndLevelAsHandled adds without checking for an existing entry.
        /// </summary>
        private readonly List<int> _processedEntities;

        public List<AbstractNumber> AbstractNumberings { get; private set; }
        /// <summary>
        /// Null until the first AbstractNumber is added; Add appends, so this is the latest one.
        /// </summary>
        public AbstractNumber CurrentAbstractNumber => AbstractNumberings.LastOrDefault();


        private List<NumberingDefinition> NumberingDefinitions { get; set; }

        public NumberingDefinition CurrentNumberDefinition => NumberingDefinitions.LastOrDefault();
        public string OverwrittenLevelId { get; private set; }
        public string NumIdProperty { private get; set; }
        public string IndentationLevelProperty { private get; set; }
        public List<NumberingParagraphUnitDetails> ParagraphUnitsForNumberingContent { get; private set; }


        public NumberingParserContext()
        {
            AbstractNumberings = new List<AbstractNumber>();
            NumberingDefinitions = new List<NumberingDefinition>();
            ParagraphUnitsForNumberingContent = new List<NumberingParagraphUnitDetails>();
            _processedEntities = new List<int>();
        }

        public void Add(AbstractNumber numberDef)
        {
            AbstractNumberings.Add(numberDef);
        }

        public void Add(NumberingDefinition numberDef)
        {
            NumberingDefinitions.Add(numberDef);
        }

        public void SetOverwrittenLevelId(string levelId)
        {
            OverwrittenLevelId = levelId;
        }

        public void ResetCurrentOverwrittenLevel()
        {
            OverwrittenLevelId = null;
        }

        public bool CurrentNumberAndLevelWasHandled()
        {
            var levelInfo = FindLevelInfo();
            // Returns false when the current id and level resolve to no level, so unresolved pairs
            // never count as handled.
            return levelInfo != null && _processedEntities.Contains(levelInfo.LvlTextTagPosition);
        }

        public void StoreCurrentNumberAndLevelAsHandled()
        {
            var levelInfo = FindLevelInfo();
            if (levelInfo == null)
            {
                return;
            }
            _processedEntities.Add(levelInfo.LvlTextTagPosition);
        }

        public NumberingLevel FindLevelInfo()
        {
            // If several definitions share an id, the first added wins; the level is matched by
            // its Indentation string against IndentationLevelProperty.
            var numberDef = NumberingDefinitions.FirstOrDefault(n => n.Id == NumIdProperty);
            return numberDef == null ? null : numberDef.Levels.FirstOrDefault(l => l.Indentation == IndentationLevelProperty);
        }
    }
}
