namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// A common entity mapping as the XML parser and writer read it.
    /// </summary>
    public class EntityMapping
    {
        private readonly Filters.Common.Settings.EntityMapping _mapping;

        public EntityMapping(Filters.Common.Settings.EntityMapping mapping)
        {
            _mapping = mapping;
        }

        public string Name => _mapping.Name;

        public char Char => _mapping.Character;

        public int CharAsInt => _mapping.Character;

        public bool Active => _mapping.Active;

        /// <summary>A numeric character reference ("#169") rather than a named entity.</summary>
        public bool IsNumericEntity => Name.StartsWith("#");
    }
}
