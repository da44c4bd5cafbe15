using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// A named list of entity mappings that is switched on or off as a whole.
    /// </summary>
    public class EntitySet
    {
        public EntitySet(string name, IEnumerable<EntityMapping> mappings)
        {
            Name = name;
            Mappings = mappings.ToList();
        }

        public string Name { get; }

        public bool Active { get; set; }

        public List<EntityMapping> Mappings { get; }

        public EntityMapping this[string entityName] => Mappings.First(mapping => mapping.Name == entityName);
    }
}
