using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace MideLix.BcmLite.Collections
{
    /// <summary>
    /// The paragraph units of a file, in order.
    /// </summary>
    public class ParagraphUnitCollection : Collection<ParagraphUnit>
    {
        /// <summary>
        /// Runs the action on each unit, over a copy so that the action may change the collection.
        /// </summary>
        public void ForEach(Action<ParagraphUnit> action)
        {
            foreach (var paragraphUnit in this.ToList())
            {
                action(paragraphUnit);
            }
        }
    }
}
