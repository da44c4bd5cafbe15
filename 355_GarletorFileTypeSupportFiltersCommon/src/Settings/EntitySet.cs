using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// A named list of entity mappings that is switched on or off as a whole.
    /// </summary>
    public class EntitySet
    {
        /// <summary>
        /// An empty set whose values are set one by one (as a converted older definition sets them).
        /// </summary>
        public EntitySet() : this(string.Empty, Enumerable.Empty<EntityMapping>())
        {
        }

        public EntitySet(string name, IEnumerable<EntityMapping> mappings)
        {
            Name = name;
            Mappings = mappings.ToList();
        }

        public string Name { get; set; }

        public bool Active { get; set; }

        /// <summary>Whether an older definition marked the set as one of its defaults.</summary>
        public bool IsDefault { get; set; }

        public List<EntityMapping> Mappings { get; set; }

        public EntityMapping this[string entityName] => Mappings.First(mapping => mapping.Name == entityName);
    }
}
