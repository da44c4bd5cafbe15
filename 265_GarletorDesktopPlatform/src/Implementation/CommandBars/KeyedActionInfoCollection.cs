using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// Action infos keyed by Id; adding a second info with an existing Id throws.
    /// </summary>
    internal class KeyedActionInfoCollection : KeyedCollection<string, IActionInfo>
    {
        internal KeyedActionInfoCollection()
        {
        }

        public bool TryGetActionInfo(string id, out IActionInfo actionInfo)
        {
            // KeyedCollection creates its lookup dictionary only once it has items, so while the
            // collection is empty Dictionary is null and no action info can be found.
            if (Dictionary == null)
            {
                actionInfo = null;
                return false;
            }
            return Dictionary.TryGetValue(id, out actionInfo);
        }

        protected override string GetKeyForItem(IActionInfo item)
        {
            return item.Id;
        }

        public ICollection<IActionInfo> Actions
        {
            // Dictionary is null on an empty collection for the same reason, so an empty set is returned.
            get { return Dictionary == null ? new IActionInfo[0] : Dictionary.Values; }
        }
    }
}
