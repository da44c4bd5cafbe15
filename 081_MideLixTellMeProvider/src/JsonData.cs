/*
 * Plain shape of one JSON entry, with keywords normalized to lower case when set.
 */
using System.Collections.Generic;
using System.Linq;

namespace MideLix.TellMeProvider
{
    public class JsonData
    {        
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }

        private IList<string> _keywords;
        public IList<string> Keywords
        {
            get => _keywords;
            // Assigning null throws from Select, and until assigned the getter returns null. For
            // example, ["Save","OPEN"] stores save and open.
            set => _keywords = value.Select(k => k.ToLowerInvariant()).ToList();
        }
    }
}
