using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Bcm.BcmValidation
{
    /// <summary>
    /// The elements being validated, from the document down to the current one.
    /// </summary>
    public class ValidationStack
    {
        private readonly List<string> _items = new List<string>();

        public void Push(string item) => _items.Add(item);

        public void Pop()
        {
            if (_items.Count > 0)
            {
                _items.RemoveAt(_items.Count - 1);
            }
        }

        public int Count => _items.Count;

        /// <summary>
        /// A copy of the items, outermost first.
        /// </summary>
        public IList<string> GetStackItems() => _items.ToList();
    }
}
