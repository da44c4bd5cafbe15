using System.Linq;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// A common entity set as the XML parser and writer look entities up: by name or by
    /// character, with null where the set has none.
    /// </summary>
    public class EntitySet
    {
        private readonly Filters.Common.Settings.EntitySet _set;

        public EntitySet(Filters.Common.Settings.EntitySet set)
        {
            _set = set;
        }

        public static implicit operator EntitySet(Filters.Common.Settings.EntitySet set)
        {
            return set == null ? null : new EntitySet(set);
        }

        public string Name => _set.Name;

        public bool Active => _set.Active;

        public EntityMapping this[string entityName]
        {
            get { return Wrap(_set.Mappings.FirstOrDefault(mapping => mapping.Name == entityName)); }
        }

        public EntityMapping this[char character]
        {
            get { return Wrap(_set.Mappings.FirstOrDefault(mapping => mapping.Character == character)); }
        }

        private static EntityMapping Wrap(Filters.Common.Settings.EntityMapping mapping)
        {
            return mapping == null ? null : new EntityMapping(mapping);
        }
    }
}
