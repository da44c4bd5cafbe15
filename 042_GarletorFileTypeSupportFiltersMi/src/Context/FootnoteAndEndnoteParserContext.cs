using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The paragraph units read from the footnotes or endnotes part, in order and by the id of the note they
    /// belong to (the one set last with SetId), and the id of the note being read.
    /// </summary>
    internal abstract class FootnoteAndEndnoteParserContext : IFootnoteAndEndnoteParserContext
    {
        private readonly Dictionary<string, List<IParagraphUnit>> _paragraphUnitsById = new Dictionary<string, List<IParagraphUnit>>();

        protected FootnoteAndEndnoteParserContext()
        {
            ParagraphUnits = new List<IParagraphUnit>();
        }

        public virtual List<IParagraphUnit> ParagraphUnits { get; }

        public int ParagraphUnitsCount => ParagraphUnits.Count;

        public bool IsCustomMark { get; set; }

        public string CurrentId { get; private set; }

        public void SetId(string id)
        {
            CurrentId = id;
        }

        /// <summary>
        /// A unit read outside any note is kept in the list only.
        /// </summary>
        public virtual void Add(IParagraphUnit paragraphUnit)
        {
            ParagraphUnits.Add(paragraphUnit);
            if (CurrentId == null)
            {
                return;
            }

            if (!_paragraphUnitsById.TryGetValue(CurrentId, out var paragraphUnits))
            {
                paragraphUnits = new List<IParagraphUnit>();
                _paragraphUnitsById.Add(CurrentId, paragraphUnits);
            }

            paragraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// An empty list for an id that has no paragraph units.
        /// </summary>
        public List<IParagraphUnit> FindById(string id)
        {
            return id != null && _paragraphUnitsById.TryGetValue(id, out var paragraphUnits) ? paragraphUnits : new List<IParagraphUnit>();
        }
    }
}
