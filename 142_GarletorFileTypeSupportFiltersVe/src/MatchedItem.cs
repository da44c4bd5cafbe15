/*
 * Pairs a markup item with a matched flag, which starts false, and a list of integers; the second
 * constructor seeds that list with one value.
 */
namespace Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier
{
    using System.Collections.Generic;
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    public class MatchedItem
    {
        public MatchedItem(IAbstractMarkupData item)
        {
            Item = item;
            Matched = false;
            Vector = new List<int>();
        }

        public MatchedItem(IAbstractMarkupData item, int vector)
        {
            Item = item;
            Matched = false;
            // Vector is still null here inside the constructor, so the list is always created
            // before the value is added.
            if (Vector == null)
            {
                Vector = new List<int>();
            }
            Vector.Add(vector);
        }

        public bool Matched { get; set; }

        public List<int> Vector { get; set; }

        public IAbstractMarkupData Item { get; set; }
    }
}
