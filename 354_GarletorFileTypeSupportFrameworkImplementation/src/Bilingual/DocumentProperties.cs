using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Properties of a bilingual document: its languages, the table of repeated segments and where it was opened from and
    /// saved to.
    /// </summary>
    public class DocumentProperties : IDocumentProperties
    {
        public Language SourceLanguage { get; set; }

        public Language TargetLanguage { get; set; }

        public IRepetitionsTable Repetitions { get; set; } = new RepetitionsTable();

        public string LastOpenedAsPath { get; set; }

        public string LastSavedAsPath { get; set; }

        /// <summary>
        /// A copy with a repetitions table of its own holding the same groups.
        /// </summary>
        public object Clone()
        {
            var clone = (DocumentProperties)MemberwiseClone();
            if (Repetitions != null)
            {
                var repetitions = new RepetitionsTable();
                foreach (var id in Repetitions.RepetitionIds)
                {
                    foreach (var repetition in Repetitions.GetRepetitions(id))
                    {
                        repetitions.Add(id, repetition);
                    }
                }
                clone.Repetitions = repetitions;
            }
            return clone;
        }
    }
}
