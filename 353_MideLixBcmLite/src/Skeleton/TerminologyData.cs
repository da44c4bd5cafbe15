using System.Collections.Generic;

namespace MideLix.BcmLite.Skeleton
{
    /// <summary>
    /// The terms found for a terminology annotation.
    /// </summary>
    public class TerminologyData
    {
        public TerminologyData(int id)
        {
            Id = id;
        }

        public int Id { get; set; }

        public List<Term> Terms { get; set; }
    }
}
