using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The paragraph units of illustrations (text boxes, shapes, alternative texts, signature
    /// lines) the writer puts back, and where the illustration being written starts and ends in
    /// the markup read.
    /// </summary>
    internal class IllustrationWriterContext : IWriterContext
    {
        private const string SignatureLineIdKey = "SignatureLineId";

        private readonly List<IParagraphUnit> _paragraphUnits = new List<IParagraphUnit>();

        public IllustrationWriterContext()
        {
            SignatureLineParagraphsById = new Dictionary<string, List<IParagraphUnit>>();
        }

        public IParagraphUnit CurrentParagraphUnit { get; set; }

        public virtual IEnumerable<IParagraphUnit> ParagraphUnits => _paragraphUnits;

        /// <summary>
        /// The paragraph units of each signature line, by the id of its shape.
        /// </summary>
        public virtual Dictionary<string, List<IParagraphUnit>> SignatureLineParagraphsById { get; }

        public virtual int IllustrationStartPosition { get; set; }

        public virtual int IllustrationEndPosition { get; set; }

        public virtual bool ProcessingAlternateContent { get; set; }

        public virtual bool AlternateContentFallbackEntityProcessed { get; set; }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
            var signatureLineId = paragraphUnit.Properties.Contexts == null ? null : paragraphUnit.GetDefaultContextMetadata(SignatureLineIdKey);
            if (string.IsNullOrEmpty(signatureLineId))
            {
                return;
            }

            if (!SignatureLineParagraphsById.TryGetValue(signatureLineId, out var paragraphUnits))
            {
                paragraphUnits = new List<IParagraphUnit>();
                SignatureLineParagraphsById.Add(signatureLineId, paragraphUnits);
            }

            paragraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// The units read between the given positions of the markup.
        /// </summary>
        public virtual List<IParagraphUnit> GetParagraphUnitsBetween(int startPosition, int endPosition)
        {
            return _paragraphUnits.Where(p => IsBetween(p, startPosition, endPosition)).ToList();
        }

        private static bool IsBetween(IParagraphUnit paragraphUnit, int startPosition, int endPosition)
        {
            return int.TryParse(paragraphUnit.GetDefaultContextMetadata("StartsAt"), out var startsAt) &&
                   startsAt >= startPosition && startsAt <= endPosition;
        }
    }
}
