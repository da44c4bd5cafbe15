using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers
{
    /// <summary>
    /// A run of a paragraph: what one character style range holds of it (texts, special characters, anchored items),
    /// or an item of the paragraph style range itself (<see cref="Range"/> null). A translated run holds texts as
    /// strings and may change attributes of its range (<see cref="Overrides"/>).
    /// </summary>
    public class CParagraphRun
    {
        public CParagraphRun(CCharStyleRange range, List<object> items)
        {
            Range = range;
            Items = items;
        }

        public CCharStyleRange Range { get; }

        /// <summary>Texts (<see cref="string"/>, <see cref="CRawContent"/>) and items (<see cref="AItem"/>) in order.</summary>
        public List<object> Items { get; }

        /// <summary>Attributes of the range that the run sets otherwise, or null.</summary>
        public IDictionary<string, string> Overrides { get; set; }

        /// <summary>
        /// Whether the run is written in the same character style range as the other.
        /// </summary>
        public bool HasSameFormatting(CParagraphRun other)
        {
            if (other == null || !ReferenceEquals(Range, other.Range))
            {
                return false;
            }
            var overrides = Overrides ?? new Dictionary<string, string>();
            var otherOverrides = other.Overrides ?? new Dictionary<string, string>();
            if (overrides.Count != otherOverrides.Count)
            {
                return false;
            }
            foreach (var pair in overrides)
            {
                string value;
                if (!otherOverrides.TryGetValue(pair.Key, out value) || value != pair.Value)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
